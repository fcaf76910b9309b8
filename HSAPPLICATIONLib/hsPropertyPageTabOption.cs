/*
 * Gives each of nine tabs its own bit, so one combined value can disable several tabs at once.
 */
namespace HSAPPLICATIONLib {
    
    
    /// <summary>
    ///Enumeration hsPropertyPageTabOption 
    ///</summary>
    public enum hsPropertyPageTabOption {
        
        /// <summary>
        /// For example, disabling tabs 1 and 3 gives 1 | 4 = 5.
        /// </summary>
        hsDisableTab1 = 1,
        
        hsDisableTab2 = 2,
        
        hsDisableTab3 = 4,
        
        hsDisableTab4 = 8,
        
        hsDisableTab5 = 16,
        
        hsDisableTab6 = 32,
        
        hsDisableTab7 = 64,
        
        hsDisableTab8 = 128,
        
        hsDisableTab9 = 256,
    }
}
