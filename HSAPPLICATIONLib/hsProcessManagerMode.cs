/*
 * Lists the two process-manager modes, 0 and 1, that the mode-change event carries.
 */
namespace HSAPPLICATIONLib {
    
    
    /// <summary>
    ///Enumeration hsProcessManagerMode 
    ///</summary>
    public enum hsProcessManagerMode {
        
        hsModeRunning = 0,
        
        hsModeInteractive = 1,
    }
}
