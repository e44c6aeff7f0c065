/*
 * Holds two helper classes with no behaviour. MacOSHelperNative is empty, every string method on
 * MacOSHelper returns null, and its void methods do nothing. Callers therefore always get null
 * back, and no call has a side effect.
 */
namespace DevToDev {
    
    
    public class MacOSHelperNative {
    }
    
    public class MacOSHelper {
        
        public static string dtd_g() {
            return default(string);
        }
        
        public static string dtd_o() {
            return default(string);
        }
        
        public static string dtd_p() {
            return default(string);
        }
        
        public static string dtd_a() {
            return default(string);
        }
        
        public static string dtd_e() {
            return default(string);
        }
        
        public static string dtd_f() {
            return default(string);
        }
        
        public static string dtd_d() {
            return default(string);
        }
        
        public static void dtd_z() {
        }
        
        /// <summary>
        /// The argument a is ignored, and the result is null whatever is passed.
        /// </summary>
        public static string dtd_i(string a) {
            return default(string);
        }
        
        public static void dtd_j(string a) {
        }
    }
}
