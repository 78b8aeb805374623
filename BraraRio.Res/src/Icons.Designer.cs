namespace BraraRio.Res {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert.
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Icons {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Icons() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("BraraRio.Res.Icons", typeof(Icons).Assembly));
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static global::System.Drawing.Icon Aktualisieren {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Aktualisieren", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Anmelden {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Anmelden", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Ansichtskonfiguration {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Ansichtskonfiguration", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Anwesenheitsliste {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Anwesenheitsliste", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Anzahl {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Anzahl", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Anzahl_eindeutige {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Anzahl_eindeutige", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Arbeitszeitmodelle {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Arbeitszeitmodelle", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Arrow_down_green {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Arrow_down_green", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Arrow_left_green {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Arrow_left_green", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Arrow_right_green {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Arrow_right_green", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Arrow_up_green {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Arrow_up_green", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Auftrag {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Auftrag", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon AuftragMonatsweise {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("AuftragMonatsweise", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Auftragsliste {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Auftragsliste", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon AuftragTageweise {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("AuftragTageweise", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Auge {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Auge", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Auge2 {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Auge2", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Ausschneiden {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Ausschneiden", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon AutoBuchungskorr {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("AutoBuchungskorr", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon AutoSynch {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("AutoSynch", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Ball_blue {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Ball_blue", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Ball_green {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Ball_green", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Ball_grey {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Ball_grey", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Ball_red {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Ball_red", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Ball_yellow {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Ball_yellow", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Bearbeiten {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Bearbeiten", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap book_open {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("book_open", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Browser_extension {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Browser_extension", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap bullet_add {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("bullet_add", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap bullet_delete {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("bullet_delete", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon chart_line {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("chart_line", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Check {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Check", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Checkbox {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Checkbox", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxCheckedDisabled {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxCheckedDisabled", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxCheckedHot {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxCheckedHot", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxCheckedNormal {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxCheckedNormal", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxCheckedPressed {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxCheckedPressed", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxMixedDisabled {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxMixedDisabled", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxMixedHot {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxMixedHot", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxMixedNormal {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxMixedNormal", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxMixedPressed {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxMixedPressed", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxUncheckedDisabled {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxUncheckedDisabled", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxUncheckedHot {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxUncheckedHot", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxUncheckedNormal {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxUncheckedNormal", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxUncheckedPressed {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckboxUncheckedPressed", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap color_wheel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("color_wheel", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap count {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("count", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap count_uniq {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("count_uniq", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Data_floppy_disk {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Data_floppy_disk", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Daten {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Daten", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon DatensatzErster {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("DatensatzErster", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon DatensatzLetzter {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("DatensatzLetzter", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon DatensatzNächster {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("DatensatzNächster", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon DatensatzZurück {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("DatensatzZurück", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon doctor {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("doctor", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon document_csv {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("document_csv", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon document_html {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("document_html", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon document_pdf {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("document_pdf", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon document_txt {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("document_txt", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon document_xls {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("document_xls", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon document_xml {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("document_xml", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon documents_gear {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("documents_gear", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Dokument {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Dokument", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon download {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("download", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon DruckAssistent {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("DruckAssistent", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Drucker {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Drucker", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon DruckerWarnung {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("DruckerWarnung", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Durchschnitt {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Durchschnitt", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Einfügen {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Einfügen", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon EMail {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("EMail", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Entsperrt {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Entsperrt", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Eraser {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Eraser", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Error {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Error", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon ExportLohnProgramm {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ExportLohnProgramm", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Feedback {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Feedback", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon FensterEinkoppeln {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("FensterEinkoppeln", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon FensterEntkoppeln {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("FensterEntkoppeln", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon FensterStapeln {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("FensterStapeln", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Fernwartung {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Fernwartung", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap FileOpen {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("FileOpen", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Filter_Add {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Filter_Add", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Filter_Remove {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Filter_Remove", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Filter_RemoveAll {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Filter_RemoveAll", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon find_text {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("find_text", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon FitToPage {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("FitToPage", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Folder {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Folder", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon FolderClosed {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("FolderClosed", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon FolderUp {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("FolderUp", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon gear {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("gear", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Geburtstagskinder {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Geburtstagskinder", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon GenehmigungBinU {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("GenehmigungBinU", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon GenehmigungXinG {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("GenehmigungXinG", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon GenehmigungYinA {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("GenehmigungYinA", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Gesperrt {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Gesperrt", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Gleichheitszeichen {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Gleichheitszeichen", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Hilfe {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Hilfe", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon HilfeInternet {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("HilfeInternet", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Hilfsmenü {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Hilfsmenü", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon HilfsmenüLinks {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("HilfsmenüLinks", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon history {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("history", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon HTML {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("HTML", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Info {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Info", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap information {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("information", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Internet {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Internet", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Jahresübersicht {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Jahresübersicht", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon KategorieAnsicht {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("KategorieAnsicht", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Kennwort {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Kennwort", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Kommentar {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Kommentar", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Kopieren {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Kopieren", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Kostenschlüssel {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Kostenschlüssel", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Kunden {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Kunden", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Landscape {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Landscape", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Legende {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Legende", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Lernvideos {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Lernvideos", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Lieferanten {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Lieferanten", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon LieferantenRechnung {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("LieferantenRechnung", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap loading {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("loading", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap loading_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("loading_16", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap locked {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("locked", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Lohnart {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Lohnart", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Lohnliste {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Lohnliste", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Lohnmodelle {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Lohnmodelle", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Löschen {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Löschen", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon mail_forward {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("mail_forward", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Mail_New {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Mail_New", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap max {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("max", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Maximum {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Maximum", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon media_pause {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("media_pause", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon media_play_green {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("media_play_green", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon media_step_forward {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("media_step_forward", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon media_stop_red {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("media_stop_red", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap min {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("min", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Minimum {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Minimum", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Minus {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Minus", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap minus_small_gray {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("minus_small_gray", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap mittelwert {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("mittelwert", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Monatsabschluss {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Monatsabschluss", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Monatsweise {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Monatsweise", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap MultiPage {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("MultiPage", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon NachrichtenAusgang {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("NachrichtenAusgang", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon NachrichtenEingang {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("NachrichtenEingang", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon NachrichtSchreiben {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("NachrichtSchreiben", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Neu {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Neu", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Notiz {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Notiz", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Optionen {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Optionen", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Österreich {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Österreich", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon pencil {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("pencil", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon percent {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("percent", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Picture {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Picture", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap play {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("play", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Plus {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Plus", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap plus_small_gray {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("plus_small_gray", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Portrait {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Portrait", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonCheckedDisabled {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonCheckedDisabled", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonCheckedHot {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonCheckedHot", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonCheckedNormal {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonCheckedNormal", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonCheckedPressed {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonCheckedPressed", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonUncheckedDisabled {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonUncheckedDisabled", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonUncheckedHot {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonUncheckedHot", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonUncheckedNormal {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonUncheckedNormal", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonUncheckedPressed {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioButtonUncheckedPressed", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Rahmen {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Rahmen", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Ränder_auf_minimum {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Ränder_auf_minimum", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon redGreenBall {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("redGreenBall", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Redo {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Redo", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Resturlaubsliste {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Resturlaubsliste", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Rfid {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Rfid", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Rote_Ecke {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Rote_Ecke", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Schichtmodelle {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Schichtmodelle", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Schichtplaner {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Schichtplaner", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon SchichtplanerAssistent {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SchichtplanerAssistent", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Schluessel {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Schluessel", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Seite_breit {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Seite_breit", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Seite_hoch {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Seite_hoch", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon SeiteEinrichten {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SeiteEinrichten", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon SeiteEinzeln {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SeiteEinzeln", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Seitenansicht {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Seitenansicht", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon SeiteVor {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SeiteVor", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon SeiteZurück {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SeiteZurück", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon ServerError {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ServerError", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon ServerOK {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ServerOK", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Smartcard {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Smartcard", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Sondertermine {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Sondertermine", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Sonne {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Sonne", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Sort_Ascending {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Sort_Ascending", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Sort_Descending {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Sort_Descending", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Sort_up_down {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Sort_up_down", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon SpalteEntfernen {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SpalteEntfernen", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Speichern {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Speichern", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon SpeichernUndNeu {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SpeichernUndNeu", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon SQLServer {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SQLServer", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon SQLServerRot {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("SQLServerRot", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon StammdatenSprung {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("StammdatenSprung", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Standardansicht {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Standardansicht", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Star_yellow {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Star_yellow", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Star_yellow_add {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Star_yellow_add", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Star_yellow_delete {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Star_yellow_delete", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Suchen {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Suchen", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Suchen_weiter {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Suchen_weiter", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap sum {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("sum", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Summe {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Summe", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Tagesplan {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Tagesplan", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon TagesplanNurDienstplan {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("TagesplanNurDienstplan", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Tageweise {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Tageweise", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap tagGeprüft {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tagGeprüft", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Tätigkeiten {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Tätigkeiten", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon TimeOrganizer {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("TimeOrganizer", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon TomTomFahrzeuge {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("TomTomFahrzeuge", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon TomTomFahrzeugeImport {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("TomTomFahrzeugeImport", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon TomTomLenkzeiten {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("TomTomLenkzeiten", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon TomTomLenkzeitenImport {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("TomTomLenkzeitenImport", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon ToolTip {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ToolTip", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Transparent {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Transparent", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Trichter {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Trichter", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Uhr {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Uhr", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Undo {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Undo", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Urlaubsantrag {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Urlaubsantrag", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Urlaubskarte {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Urlaubskarte", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Urlaubsmodelle {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Urlaubsmodelle", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon UrlKarteAbwesenheiten {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("UrlKarteAbwesenheiten", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon user_information {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("user_information", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon UserMulti {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("UserMulti", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon UserSingle {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("UserSingle", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Verbucher {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Verbucher", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Vertreter {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Vertreter", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon View {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("View", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon View_next {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("View_next", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon View_previous {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("View_previous", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon Warnung {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Warnung", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon window_time {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("window_time", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon WordWrap {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("WordWrap", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon ZeitenNachtragen {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ZeitenNachtragen", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon ZoomIN {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ZoomIN", resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Icon ZoomOUT {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ZoomOUT", resourceCulture)));
            }
        }
    }
}
