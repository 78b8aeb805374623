namespace BraraRio.TomTomService.TomTomTripService {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer/objects")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough]
    public class WakeupTimersTO : ObjectIdentity {
        private string time1Field;
        private string time2Field;
        private string time3Field;
        private string time4Field;
        private string time5Field;
        private System.Nullable<bool> monField;
        private bool monFieldSpecified;
        private System.Nullable<bool> tueField;
        private bool tueFieldSpecified;
        private System.Nullable<bool> wedField;
        private bool wedFieldSpecified;
        private System.Nullable<bool> thuField;
        private bool thuFieldSpecified;
        private System.Nullable<bool> friField;
        private bool friFieldSpecified;
        private System.Nullable<bool> satField;
        private bool satFieldSpecified;
        private System.Nullable<bool> sunField;
        private bool sunFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public string time1 {
            get { return this.time1Field; }
            set { this.time1Field = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public string time2 {
            get { return this.time2Field; }
            set { this.time2Field = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public string time3 {
            get { return this.time3Field; }
            set { this.time3Field = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 3)]
        public string time4 {
            get { return this.time4Field; }
            set { this.time4Field = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public string time5 {
            get { return this.time5Field; }
            set { this.time5Field = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 5)]
        public System.Nullable<bool> mon {
            get { return this.monField; }
            set { this.monField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool monSpecified {
            get { return this.monFieldSpecified; }
            set { this.monFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 6)]
        public System.Nullable<bool> tue {
            get { return this.tueField; }
            set { this.tueField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool tueSpecified {
            get { return this.tueFieldSpecified; }
            set { this.tueFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 7)]
        public System.Nullable<bool> wed {
            get { return this.wedField; }
            set { this.wedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool wedSpecified {
            get { return this.wedFieldSpecified; }
            set { this.wedFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 8)]
        public System.Nullable<bool> thu {
            get { return this.thuField; }
            set { this.thuField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool thuSpecified {
            get { return this.thuFieldSpecified; }
            set { this.thuFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 9)]
        public System.Nullable<bool> fri {
            get { return this.friField; }
            set { this.friField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool friSpecified {
            get { return this.friFieldSpecified; }
            set { this.friFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 10)]
        public System.Nullable<bool> sat {
            get { return this.satField; }
            set { this.satField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool satSpecified {
            get { return this.satFieldSpecified; }
            set { this.satFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 11)]
        public System.Nullable<bool> sun {
            get { return this.sunField; }
            set { this.sunField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool sunSpecified {
            get { return this.sunFieldSpecified; }
            set { this.sunFieldSpecified = value; }
        }

        public WakeupTimersTO() {
        }
    }
}

namespace BraraRio.TomTomService.TomTomTripService {
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer/objects")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    public class objectDetails : ObjectIdentity {
        private System.Nullable<VehicleType> vehicleTypeField;
        private bool vehicleTypeFieldSpecified;
        private System.Nullable<VehicleColour> vehicleColorField;
        private bool vehicleColorFieldSpecified;
        private string identNumberField;
        private string registrationDateField;
        private string denotationField;
        private string licensePlateNumberField;
        private System.Nullable<float> speedLimitField;
        private bool speedLimitFieldSpecified;
        private System.Nullable<float> fuelConsumptionField;
        private bool fuelConsumptionFieldSpecified;
        private System.Nullable<FuelType> fuelTypeField;
        private bool fuelTypeFieldSpecified;
        private System.Nullable<float> netWeightField;
        private bool netWeightFieldSpecified;
        private System.Nullable<float> maxWeightField;
        private bool maxWeightFieldSpecified;
        private System.Nullable<float> netLoadField;
        private bool netLoadFieldSpecified;
        private System.Nullable<int> numAxlesField;
        private bool numAxlesFieldSpecified;
        private System.Nullable<int> lengthField;
        private bool lengthFieldSpecified;
        private System.Nullable<int> widthField;
        private bool widthFieldSpecified;
        private System.Nullable<int> heightField;
        private bool heightFieldSpecified;
        private string descriptionField;
        private System.Nullable<float> powerField;
        private bool powerFieldSpecified;
        private int engineSizeField;
        private bool engineSizeFieldSpecified;
        private int rpmLimitField;
        private bool rpmLimitFieldSpecified;
        private int fuelTankSizeField;
        private bool fuelTankSizeFieldSpecified;
        private string epBTAddressField;
        private EpType epTypeField;
        private bool epTypeFieldSpecified;

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 0)]
        public System.Nullable<VehicleType> vehicleType {
            get { return this.vehicleTypeField; }
            set { this.vehicleTypeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool vehicleTypeSpecified {
            get { return this.vehicleTypeFieldSpecified; }
            set { this.vehicleTypeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 1)]
        public System.Nullable<VehicleColour> vehicleColor {
            get { return this.vehicleColorField; }
            set { this.vehicleColorField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool vehicleColorSpecified {
            get { return this.vehicleColorFieldSpecified; }
            set { this.vehicleColorFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 2)]
        public string identNumber {
            get { return this.identNumberField; }
            set { this.identNumberField = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 3)]
        public string registrationDate {
            get { return this.registrationDateField; }
            set { this.registrationDateField = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 4)]
        public string denotation {
            get { return this.denotationField; }
            set { this.denotationField = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 5)]
        public string licensePlateNumber {
            get { return this.licensePlateNumberField; }
            set { this.licensePlateNumberField = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 6)]
        public System.Nullable<float> speedLimit {
            get { return this.speedLimitField; }
            set { this.speedLimitField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool speedLimitSpecified {
            get { return this.speedLimitFieldSpecified; }
            set { this.speedLimitFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 7)]
        public System.Nullable<float> fuelConsumption {
            get { return this.fuelConsumptionField; }
            set { this.fuelConsumptionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool fuelConsumptionSpecified {
            get { return this.fuelConsumptionFieldSpecified; }
            set { this.fuelConsumptionFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 8)]
        public System.Nullable<FuelType> fuelType {
            get { return this.fuelTypeField; }
            set { this.fuelTypeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool fuelTypeSpecified {
            get { return this.fuelTypeFieldSpecified; }
            set { this.fuelTypeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 9)]
        public System.Nullable<float> netWeight {
            get { return this.netWeightField; }
            set { this.netWeightField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool netWeightSpecified {
            get { return this.netWeightFieldSpecified; }
            set { this.netWeightFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 10)]
        public System.Nullable<float> maxWeight {
            get { return this.maxWeightField; }
            set { this.maxWeightField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool maxWeightSpecified {
            get { return this.maxWeightFieldSpecified; }
            set { this.maxWeightFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 11)]
        public System.Nullable<float> netLoad {
            get { return this.netLoadField; }
            set { this.netLoadField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool netLoadSpecified {
            get { return this.netLoadFieldSpecified; }
            set { this.netLoadFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 12)]
        public System.Nullable<int> numAxles {
            get { return this.numAxlesField; }
            set { this.numAxlesField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool numAxlesSpecified {
            get { return this.numAxlesFieldSpecified; }
            set { this.numAxlesFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 13)]
        public System.Nullable<int> length {
            get { return this.lengthField; }
            set { this.lengthField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool lengthSpecified {
            get { return this.lengthFieldSpecified; }
            set { this.lengthFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 14)]
        public System.Nullable<int> width {
            get { return this.widthField; }
            set { this.widthField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool widthSpecified {
            get { return this.widthFieldSpecified; }
            set { this.widthFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 15)]
        public System.Nullable<int> height {
            get { return this.heightField; }
            set { this.heightField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool heightSpecified {
            get { return this.heightFieldSpecified; }
            set { this.heightFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 16)]
        public string description {
            get { return this.descriptionField; }
            set { this.descriptionField = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = true, Order = 17)]
        public System.Nullable<float> power {
            get { return this.powerField; }
            set { this.powerField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool powerSpecified {
            get { return this.powerFieldSpecified; }
            set { this.powerFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 18)]
        public int engineSize {
            get { return this.engineSizeField; }
            set { this.engineSizeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool engineSizeSpecified {
            get { return this.engineSizeFieldSpecified; }
            set { this.engineSizeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 19)]
        public int rpmLimit {
            get { return this.rpmLimitField; }
            set { this.rpmLimitField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool rpmLimitSpecified {
            get { return this.rpmLimitFieldSpecified; }
            set { this.rpmLimitFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 20)]
        public int fuelTankSize {
            get { return this.fuelTankSizeField; }
            set { this.fuelTankSizeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool fuelTankSizeSpecified {
            get { return this.fuelTankSizeFieldSpecified; }
            set { this.fuelTankSizeFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 21)]
        public string epBTAddress {
            get { return this.epBTAddressField; }
            set { this.epBTAddressField = value; }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 22)]
        public EpType epType {
            get { return this.epTypeField; }
            set { this.epTypeField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool epTypeSpecified {
            get { return this.epTypeFieldSpecified; }
            set { this.epTypeFieldSpecified = value; }
        }

        public objectDetails() {
        }
    }
}
