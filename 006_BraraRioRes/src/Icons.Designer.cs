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
                return null;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return null;
            }
            set {
            }
        }
        
        public static global::System.Drawing.Icon Aktualisieren {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Anmelden {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Ansichtskonfiguration {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Anwesenheitsliste {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Anzahl {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Anzahl_eindeutige {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Arbeitszeitmodelle {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Arrow_down_green {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Arrow_left_green {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Arrow_right_green {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Arrow_up_green {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Auftrag {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon AuftragMonatsweise {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Auftragsliste {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon AuftragTageweise {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Auge {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Auge2 {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Ausschneiden {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon AutoBuchungskorr {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon AutoSynch {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Ball_blue {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Ball_green {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Ball_grey {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Ball_red {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Ball_yellow {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Bearbeiten {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap book_open {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Browser_extension {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap bullet_add {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap bullet_delete {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon chart_line {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Check {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Checkbox {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxCheckedDisabled {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxCheckedHot {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxCheckedNormal {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxCheckedPressed {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxMixedDisabled {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxMixedHot {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxMixedNormal {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxMixedPressed {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxUncheckedDisabled {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxUncheckedHot {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxUncheckedNormal {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckboxUncheckedPressed {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap color_wheel {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap count {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap count_uniq {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Data_floppy_disk {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Daten {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon DatensatzErster {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon DatensatzLetzter {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon DatensatzNächster {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon DatensatzZurück {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon doctor {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon document_csv {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon document_html {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon document_pdf {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon document_txt {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon document_xls {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon document_xml {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon documents_gear {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Dokument {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon download {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon DruckAssistent {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Drucker {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon DruckerWarnung {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Durchschnitt {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Einfügen {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon EMail {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Entsperrt {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Eraser {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Error {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon ExportLohnProgramm {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Feedback {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon FensterEinkoppeln {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon FensterEntkoppeln {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon FensterStapeln {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Fernwartung {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap FileOpen {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Filter_Add {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Filter_Remove {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Filter_RemoveAll {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon find_text {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon FitToPage {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Folder {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon FolderClosed {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon FolderUp {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon gear {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Geburtstagskinder {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon GenehmigungBinU {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon GenehmigungXinG {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon GenehmigungYinA {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Gesperrt {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Gleichheitszeichen {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Hilfe {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon HilfeInternet {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Hilfsmenü {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon HilfsmenüLinks {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon history {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon HTML {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Info {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap information {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Internet {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Jahresübersicht {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon KategorieAnsicht {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Kennwort {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Kommentar {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Kopieren {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Kostenschlüssel {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Kunden {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Landscape {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Legende {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Lernvideos {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Lieferanten {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon LieferantenRechnung {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap loading {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap loading_16 {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap locked {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Lohnart {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Lohnliste {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Lohnmodelle {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Löschen {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon mail_forward {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Mail_New {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap max {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Maximum {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon media_pause {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon media_play_green {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon media_step_forward {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon media_stop_red {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap min {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Minimum {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Minus {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap minus_small_gray {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap mittelwert {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Monatsabschluss {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Monatsweise {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap MultiPage {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon NachrichtenAusgang {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon NachrichtenEingang {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon NachrichtSchreiben {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Neu {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Notiz {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Optionen {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Österreich {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon pencil {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon percent {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Picture {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap play {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Plus {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap plus_small_gray {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Portrait {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonCheckedDisabled {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonCheckedHot {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonCheckedNormal {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonCheckedPressed {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonUncheckedDisabled {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonUncheckedHot {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonUncheckedNormal {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap RadioButtonUncheckedPressed {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Rahmen {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Ränder_auf_minimum {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon redGreenBall {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Redo {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Resturlaubsliste {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Rfid {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Rote_Ecke {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Schichtmodelle {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Schichtplaner {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon SchichtplanerAssistent {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Schluessel {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Seite_breit {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Seite_hoch {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon SeiteEinrichten {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon SeiteEinzeln {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Seitenansicht {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon SeiteVor {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon SeiteZurück {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon ServerError {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon ServerOK {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Smartcard {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Sondertermine {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Sonne {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Sort_Ascending {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Sort_Descending {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Sort_up_down {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon SpalteEntfernen {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Speichern {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon SpeichernUndNeu {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon SQLServer {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon SQLServerRot {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon StammdatenSprung {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Standardansicht {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Star_yellow {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Star_yellow_add {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Star_yellow_delete {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Suchen {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Suchen_weiter {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap sum {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Summe {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Tagesplan {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon TagesplanNurDienstplan {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Tageweise {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Bitmap tagGeprüft {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Tätigkeiten {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon TimeOrganizer {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon TomTomFahrzeuge {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon TomTomFahrzeugeImport {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon TomTomLenkzeiten {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon TomTomLenkzeitenImport {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon ToolTip {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Transparent {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Trichter {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Uhr {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Undo {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Urlaubsantrag {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Urlaubskarte {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Urlaubsmodelle {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon UrlKarteAbwesenheiten {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon user_information {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon UserMulti {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon UserSingle {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Verbucher {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Vertreter {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon View {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon View_next {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon View_previous {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon Warnung {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon window_time {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon WordWrap {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon ZeitenNachtragen {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon ZoomIN {
            get {
                return null;
            }
        }
        
        public static global::System.Drawing.Icon ZoomOUT {
            get {
                return null;
            }
        }
    }
}
