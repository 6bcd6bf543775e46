namespace EvvaVik.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                return null;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return null;
            }
            set {
            }
        }
        

        internal static System.Drawing.Bitmap _return {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_275 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_300 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_325 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap _return_350 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap arrow {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap close2 {
            get {
                return null;
            }
        }
        
        
        internal static System.Drawing.Bitmap max {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap min {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap network_bad {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap network_good {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap network_medium {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap NoNetWork {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap NoNetworkIcon125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap NoNetworkIcon150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap NoNetworkIcon175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap NoNetworkIcon200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap NoNetworkIcon225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap NoNetworkIcon250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap people {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_275 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_300 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_325 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_350 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_275 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_300 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_325 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_close_hover_350 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_275 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_300 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_325 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_350 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_275 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_300 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_325 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hover_350 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hoverr {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_max_hoverr_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_275 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_300 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_325 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_350 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_275 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_300 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_325 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_max_normal_hover_350 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_275 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_300 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_325 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_350 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_250 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_275 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_300 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_325 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap play_min_hover_350 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap playclose {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap user {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap UserIcon125 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap UserIcon150 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap UserIcon175 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap UserIcon200 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap UserIcon225 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap UserIcon250 {
            get {
                return null;
            }
        }
    }
}
