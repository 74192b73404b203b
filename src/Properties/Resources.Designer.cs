namespace MiraiDiary.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MiraiDiary.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap DiaryView1 {
            get {
                object obj = ResourceManager.GetObject("DiaryView1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap graf {
            get {
                object obj = ResourceManager.GetObject("graf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolUndo_1 {
            get {
                object obj = ResourceManager.GetObject("toolUndo_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolRedo_1 {
            get {
                object obj = ResourceManager.GetObject("toolRedo_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolCopy_1 {
            get {
                object obj = ResourceManager.GetObject("toolCopy_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolCut_1 {
            get {
                object obj = ResourceManager.GetObject("toolCut_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolPaste_1 {
            get {
                object obj = ResourceManager.GetObject("toolPaste_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolEmoji_1 {
            get {
                object obj = ResourceManager.GetObject("toolEmoji_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolImage_1 {
            get {
                object obj = ResourceManager.GetObject("toolImage_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolView_1 {
            get {
                object obj = ResourceManager.GetObject("toolView_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolSearch_1 {
            get {
                object obj = ResourceManager.GetObject("toolSearch_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolDiary_3 {
            get {
                object obj = ResourceManager.GetObject("toolDiary_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolSchedule_1 {
            get {
                object obj = ResourceManager.GetObject("toolSchedule_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolMemo_1 {
            get {
                object obj = ResourceManager.GetObject("toolMemo_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolSetting_1 {
            get {
                object obj = ResourceManager.GetObject("toolSetting_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolUser_1 {
            get {
                object obj = ResourceManager.GetObject("toolUser_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolEdit_Strike {
            get {
                object obj = ResourceManager.GetObject("toolEdit_Strike", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolEdit_TextColor {
            get {
                object obj = ResourceManager.GetObject("toolEdit_TextColor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolEdit_UnderBar {
            get {
                object obj = ResourceManager.GetObject("toolEdit_UnderBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolEdit_ItalicBar {
            get {
                object obj = ResourceManager.GetObject("toolEdit_ItalicBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolEdit_Bold {
            get {
                object obj = ResourceManager.GetObject("toolEdit_Bold", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolEdit_LocationRight {
            get {
                object obj = ResourceManager.GetObject("toolEdit_LocationRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolEdit_LocationCenter {
            get {
                object obj = ResourceManager.GetObject("toolEdit_LocationCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolEdit_LocationLeft {
            get {
                object obj = ResourceManager.GetObject("toolEdit_LocationLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolCalender_aMonth {
            get {
                object obj = ResourceManager.GetObject("toolCalender_aMonth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolCalender_bMonth {
            get {
                object obj = ResourceManager.GetObject("toolCalender_bMonth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolCalender_aYear {
            get {
                object obj = ResourceManager.GetObject("toolCalender_aYear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolCalender_bYear {
            get {
                object obj = ResourceManager.GetObject("toolCalender_bYear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolCalender_aDay {
            get {
                object obj = ResourceManager.GetObject("toolCalender_aDay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolCalender_bDay {
            get {
                object obj = ResourceManager.GetObject("toolCalender_bDay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap toolCalender_Today {
            get {
                object obj = ResourceManager.GetObject("toolCalender_Today", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RECTA {
            get {
                object obj = ResourceManager.GetObject("RECTA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap roundrect {
            get {
                object obj = ResourceManager.GetObject("roundrect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap roundrectA {
            get {
                object obj = ResourceManager.GetObject("roundrectA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Circle {
            get {
                object obj = ResourceManager.GetObject("Circle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CircleA {
            get {
                object obj = ResourceManager.GetObject("CircleA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Prntagon {
            get {
                object obj = ResourceManager.GetObject("Prntagon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrntagonA {
            get {
                object obj = ResourceManager.GetObject("PrntagonA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Hexagon {
            get {
                object obj = ResourceManager.GetObject("Hexagon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap HexagonA {
            get {
                object obj = ResourceManager.GetObject("HexagonA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Star {
            get {
                object obj = ResourceManager.GetObject("Star", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StarA {
            get {
                object obj = ResourceManager.GetObject("StarA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bom1 {
            get {
                object obj = ResourceManager.GetObject("Bom1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bom1A {
            get {
                object obj = ResourceManager.GetObject("Bom1A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bom2 {
            get {
                object obj = ResourceManager.GetObject("Bom2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Bom2A {
            get {
                object obj = ResourceManager.GetObject("Bom2A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Clouds {
            get {
                object obj = ResourceManager.GetObject("Clouds", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cloudsa {
            get {
                object obj = ResourceManager.GetObject("Cloudsa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap spade {
            get {
                object obj = ResourceManager.GetObject("spade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap spadea {
            get {
                object obj = ResourceManager.GetObject("spadea", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap heart {
            get {
                object obj = ResourceManager.GetObject("heart", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap hearta {
            get {
                object obj = ResourceManager.GetObject("hearta", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Dia {
            get {
                object obj = ResourceManager.GetObject("Dia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Diaa {
            get {
                object obj = ResourceManager.GetObject("Diaa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap club {
            get {
                object obj = ResourceManager.GetObject("club", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cluba {
            get {
                object obj = ResourceManager.GetObject("cluba", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
