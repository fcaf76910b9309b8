/*
 * Defines property-page options as distinct powers of two, so several can be combined with bitwise
 * OR and tested with AND.
 */
namespace HSAPPLICATIONLib {
    
    
    /// <summary>
    ///Enumeration hsPropertyPageOption 
    ///</summary>
    public enum hsPropertyPageOption {
        
        /// <summary>
        /// For example, hsShowApply | hsShowOK gives 1 + 16 = 17.
        /// </summary>
        hsShowApply = 1,
        
        hsShowReset = 2,
        
        hsShowDefault = 4,
        
        hsShowExecute = 8,
        
        hsShowOK = 16,
        
        hsExecuteOnOK = 32,
        
        hsExecuteRemaining = 64,
        
        hsDisplayTopMost = 128,
        
        hsDisableSaveModelDialogOnOk = 256,
    }
}
