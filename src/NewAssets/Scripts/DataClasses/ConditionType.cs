/*
 * Three condition modes: All at 0, which is the default, then Any and NoCondition.
 */
namespace NewAssets.Scripts.DataClasses {
    
    public enum ConditionType {
        All,
        
        Any,
        
        NoCondition,
    }
}
