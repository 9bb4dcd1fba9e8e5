namespace MikroCAD.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой VS-проект.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MikroCAD.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.arrow_left_green.ico.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_left_green {
            get {
                object obj = ResourceManager.GetObject("arrow_left_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.arrow_right_green.ico.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_right_green {
            get {
                object obj = ResourceManager.GetObject("arrow_right_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.cal_addgroove.ico.
        /// </summary>
        internal static System.Drawing.Bitmap cal_addgroove {
            get {
                object obj = ResourceManager.GetObject("cal_addgroove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.cal_grid.ico.
        /// </summary>
        internal static System.Drawing.Bitmap cal_grid {
            get {
                object obj = ResourceManager.GetObject("cal_grid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.cal_groove.ico.
        /// </summary>
        internal static System.Drawing.Bitmap cal_groove {
            get {
                object obj = ResourceManager.GetObject("cal_groove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.cal_plane.ico.
        /// </summary>
        internal static System.Drawing.Bitmap cal_plane {
            get {
                object obj = ResourceManager.GetObject("cal_plane", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.camera2.ico.
        /// </summary>
        internal static System.Drawing.Bitmap camera2 {
            get {
                object obj = ResourceManager.GetObject("camera2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.connect_dlg_en.ico.
        /// </summary>
        internal static System.Drawing.Bitmap connect_dlg_en {
            get {
                object obj = ResourceManager.GetObject("connect_dlg_en", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.delete.ico.
        /// </summary>
        internal static System.Drawing.Bitmap delete {
            get {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.delete1.ico.
        /// </summary>
        internal static System.Drawing.Bitmap delete1 {
            get {
                object obj = ResourceManager.GetObject("delete1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.document_into.ico.
        /// </summary>
        internal static System.Drawing.Bitmap document_into {
            get {
                object obj = ResourceManager.GetObject("document_into", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.document_into1.ico.
        /// </summary>
        internal static System.Drawing.Bitmap document_into1 {
            get {
                object obj = ResourceManager.GetObject("document_into1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.document_out.ico.
        /// </summary>
        internal static System.Drawing.Bitmap document_out {
            get {
                object obj = ResourceManager.GetObject("document_out", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.flash_blue_32x32.ico.
        /// </summary>
        internal static System.Drawing.Bitmap flash_blue_32x32 {
            get {
                object obj = ResourceManager.GetObject("flash_blue_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.floppy_disk.ico.
        /// </summary>
        internal static System.Drawing.Bitmap floppy_disk {
            get {
                object obj = ResourceManager.GetObject("floppy_disk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.folder.ico.
        /// </summary>
        internal static System.Drawing.Bitmap folder {
            get {
                object obj = ResourceManager.GetObject("folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.folder_document_blue_32x32.ico.
        /// </summary>
        internal static System.Drawing.Bitmap folder_document_blue_32x32 {
            get {
                object obj = ResourceManager.GetObject("folder_document_blue_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.folder_into_16x16.ico.
        /// </summary>
        internal static System.Drawing.Bitmap folder_into_16x16 {
            get {
                object obj = ResourceManager.GetObject("folder_into_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.help_earth.ico.
        /// </summary>
        internal static System.Drawing.Bitmap help_earth {
            get {
                object obj = ResourceManager.GetObject("help_earth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_48.ico.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_48 {
            get {
                object obj = ResourceManager.GetObject("evdaria_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_logo_cut_ondark_48x48.ico.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_logo_cut_ondark_48x48 {
            get {
                object obj = ResourceManager.GetObject("evdaria_logo_cut_ondark_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_technologies.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_technologies {
            get {
                object obj = ResourceManager.GetObject("evdaria_technologies", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_technologies_cube.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_technologies_cube {
            get {
                object obj = ResourceManager.GetObject("evdaria_technologies_cube", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_technologies_cube_on_dark.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_technologies_cube_on_dark {
            get {
                object obj = ResourceManager.GetObject("evdaria_technologies_cube_on_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_technologies_cube_on_dark_cut.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_technologies_cube_on_dark_cut {
            get {
                object obj = ResourceManager.GetObject("evdaria_technologies_cube_on_dark_cut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_technologies_cube_on_dark2.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_technologies_cube_on_dark2 {
            get {
                object obj = ResourceManager.GetObject("evdaria_technologies_cube_on_dark2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_technologies_cut.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_technologies_cut {
            get {
                object obj = ResourceManager.GetObject("evdaria_technologies_cut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.Evdaria_technologies_full.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_technologies_full {
            get {
                object obj = ResourceManager.GetObject("evdaria_technologies_full", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_technologies_full_on_dark.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_technologies_full_on_dark {
            get {
                object obj = ResourceManager.GetObject("evdaria_technologies_full_on_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.evdaria_white_48.ico.
        /// </summary>
        internal static System.Drawing.Bitmap evdaria_white_48 {
            get {
                object obj = ResourceManager.GetObject("evdaria_white_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.logo_menu.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap logo_menu {
            get {
                object obj = ResourceManager.GetObject("logo_menu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.measurement_page_icon.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap measurement_page_icon {
            get {
                object obj = ResourceManager.GetObject("measurement_page_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.media_play_blue_32x32.ico.
        /// </summary>
        internal static System.Drawing.Bitmap media_play_blue_32x32 {
            get {
                object obj = ResourceManager.GetObject("media_play_blue_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.MikroCAD_Font.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap MikroCAD_Font {
            get {
                object obj = ResourceManager.GetObject("MikroCAD_Font", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.MikroCAD_Font_bk.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap MikroCAD_Font_bk {
            get {
                object obj = ResourceManager.GetObject("MikroCAD_Font_bk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.MMA_AX_Snapshot.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap MMA_AX_Snapshot {
            get {
                object obj = ResourceManager.GetObject("MMA_AX_Snapshot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.nav_undo_blue.ico.
        /// </summary>
        internal static System.Drawing.Bitmap nav_undo_blue {
            get {
                object obj = ResourceManager.GetObject("nav_undo_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.pat_circle2_24x24.ico.
        /// </summary>
        internal static System.Drawing.Bitmap pat_circle2_24x24 {
            get {
                object obj = ResourceManager.GetObject("pat_circle2_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.pat_cross_24x24.ico.
        /// </summary>
        internal static System.Drawing.Bitmap pat_cross_24x24 {
            get {
                object obj = ResourceManager.GetObject("pat_cross_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.pat_none_24x24.ico.
        /// </summary>
        internal static System.Drawing.Bitmap pat_none_24x24 {
            get {
                object obj = ResourceManager.GetObject("pat_none_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.pat_square_24x24.ico.
        /// </summary>
        internal static System.Drawing.Bitmap pat_square_24x24 {
            get {
                object obj = ResourceManager.GetObject("pat_square_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.projector.ico.
        /// </summary>
        internal static System.Drawing.Bitmap projector {
            get {
                object obj = ResourceManager.GetObject("projector", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.ruler_32.ico.
        /// </summary>
        internal static System.Drawing.Bitmap ruler_32 {
            get {
                object obj = ResourceManager.GetObject("ruler_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.ruler_48.ico.
        /// </summary>
        internal static System.Drawing.Bitmap ruler_48 {
            get {
                object obj = ResourceManager.GetObject("ruler_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.SampleGrooveCalibration.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap SampleGrooveCalibration {
            get {
                object obj = ResourceManager.GetObject("SampleGrooveCalibration", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.scan.ico.
        /// </summary>
        internal static System.Drawing.Bitmap scan {
            get {
                object obj = ResourceManager.GetObject("scan", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.scan_32.ico.
        /// </summary>
        internal static System.Drawing.Bitmap scan_32 {
            get {
                object obj = ResourceManager.GetObject("scan_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.scan_inv.ico.
        /// </summary>
        internal static System.Drawing.Bitmap scan_inv {
            get {
                object obj = ResourceManager.GetObject("scan_inv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.scan_page_icon.ico.
        /// </summary>
        internal static System.Drawing.Bitmap scan_page_icon {
            get {
                object obj = ResourceManager.GetObject("scan_page_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.scan_page_icon_black_wo_shadow.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap scan_page_icon_black_wo_shadow {
            get {
                object obj = ResourceManager.GetObject("scan_page_icon_black_wo_shadow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск неэкспортированного ресурса, похожего на MikroCAD.Properties.Starting_Font.bmp.
        /// </summary>
        internal static System.Drawing.Bitmap Starting_Font {
            get {
                object obj = ResourceManager.GetObject("Starting_Font", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
#pragma warning restore 1591
