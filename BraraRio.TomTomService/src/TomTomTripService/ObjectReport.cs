using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BraraRio.TomTomService.TomTomTripService
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.8.4084.0")]
	[XmlType(Namespace="http://connect.webfleet.tomtomwork.com/transfer/objects")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public class ObjectReport : BasicObject
	{
		private string objectClassNameField;

		private string objectTypeField;

		private string descriptionField;

		private long lastMsgIdField;

		private bool lastMsgIdFieldSpecified;

		private DateTime lastMsgTimeField;

		private bool lastMsgTimeFieldSpecified;

		private bool deletedField;

		private bool deletedFieldSpecified;

		private GeoPosition positionField;

		private string positionTextField;

		private string positionTextShortField;

		private int speedField;

		private bool speedFieldSpecified;

		private int courseField;

		private bool courseFieldSpecified;

		private IntercardinalDirections directionField;

		private bool directionFieldSpecified;

		private string qualityField;

		private string satelliteField;

		private string statusField;

		private NavDestination navDestinationField;

		private WorkState? driverCurrentWorkStateField;

		private bool driverCurrentWorkStateFieldSpecified;

		private WorkState? coDriverCurrentWorkStateField;

		private bool coDriverCurrentWorkStateFieldSpecified;

		private DriverIdentity driverField;

		private DriverIdentity coDriverField;

		private string rllBTAddressField;

		private int ignitionStateField;

		private bool ignitionStateFieldSpecified;

		private int odometerField;

		private bool odometerFieldSpecified;

		private int distanceToDestinationField;

		private bool distanceToDestinationFieldSpecified;

		private int tripModeField;

		private bool tripModeFieldSpecified;

		private int standstillStateField;

		private bool standstillStateFieldSpecified;

		private DateTime ignitionTimeField;

		private bool ignitionTimeFieldSpecified;

		private int pndConnectedField;

		private bool pndConnectedFieldSpecified;

		private string orderNoField;

		private string driverNameField;

		private string driverTelMobileField;

		private string coDriverNameField;

		private string coDriverTelMobileField;

		private DateTime posTimeField;

		private bool posTimeFieldSpecified;

		private int fuelLevelField;

		private bool fuelLevelFieldSpecified;

		private string[] driverKeyDeviceAddressesField;

		private int fuelLevelMillilitersField;

		private bool fuelLevelMillilitersFieldSpecified;

		private long engineOperatingTimeField;

		private bool engineOperatingTimeFieldSpecified;

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=0)]
		public string objectClassName
		{
			get
			{
				return this.objectClassNameField;
			}
			set
			{
				this.objectClassNameField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=1)]
		public string objectType
		{
			get
			{
				return this.objectTypeField;
			}
			set
			{
				this.objectTypeField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=2)]
		public string description
		{
			get
			{
				return this.descriptionField;
			}
			set
			{
				this.descriptionField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=3)]
		public long lastMsgId
		{
			get
			{
				return this.lastMsgIdField;
			}
			set
			{
				this.lastMsgIdField = value;
			}
		}

		[XmlIgnore]
		public bool lastMsgIdSpecified
		{
			get
			{
				return this.lastMsgIdFieldSpecified;
			}
			set
			{
				this.lastMsgIdFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=4)]
		public DateTime lastMsgTime
		{
			get
			{
				return this.lastMsgTimeField;
			}
			set
			{
				this.lastMsgTimeField = value;
			}
		}

		[XmlIgnore]
		public bool lastMsgTimeSpecified
		{
			get
			{
				return this.lastMsgTimeFieldSpecified;
			}
			set
			{
				this.lastMsgTimeFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=5)]
		public bool deleted
		{
			get
			{
				return this.deletedField;
			}
			set
			{
				this.deletedField = value;
			}
		}

		[XmlIgnore]
		public bool deletedSpecified
		{
			get
			{
				return this.deletedFieldSpecified;
			}
			set
			{
				this.deletedFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
		public GeoPosition position
		{
			get
			{
				return this.positionField;
			}
			set
			{
				this.positionField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=7)]
		public string positionText
		{
			get
			{
				return this.positionTextField;
			}
			set
			{
				this.positionTextField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=8)]
		public string positionTextShort
		{
			get
			{
				return this.positionTextShortField;
			}
			set
			{
				this.positionTextShortField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=9)]
		public int speed
		{
			get
			{
				return this.speedField;
			}
			set
			{
				this.speedField = value;
			}
		}

		[XmlIgnore]
		public bool speedSpecified
		{
			get
			{
				return this.speedFieldSpecified;
			}
			set
			{
				this.speedFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=10)]
		public int course
		{
			get
			{
				return this.courseField;
			}
			set
			{
				this.courseField = value;
			}
		}

		[XmlIgnore]
		public bool courseSpecified
		{
			get
			{
				return this.courseFieldSpecified;
			}
			set
			{
				this.courseFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=11)]
		public IntercardinalDirections direction
		{
			get
			{
				return this.directionField;
			}
			set
			{
				this.directionField = value;
			}
		}

		[XmlIgnore]
		public bool directionSpecified
		{
			get
			{
				return this.directionFieldSpecified;
			}
			set
			{
				this.directionFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=12)]
		public string quality
		{
			get
			{
				return this.qualityField;
			}
			set
			{
				this.qualityField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=13)]
		public string satellite
		{
			get
			{
				return this.satelliteField;
			}
			set
			{
				this.satelliteField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=14)]
		public string status
		{
			get
			{
				return this.statusField;
			}
			set
			{
				this.statusField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=15)]
		public NavDestination navDestination
		{
			get
			{
				return this.navDestinationField;
			}
			set
			{
				this.navDestinationField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, IsNullable=true, Order=16)]
		public WorkState? driverCurrentWorkState
		{
			get
			{
				return this.driverCurrentWorkStateField;
			}
			set
			{
				this.driverCurrentWorkStateField = value;
			}
		}

		[XmlIgnore]
		public bool driverCurrentWorkStateSpecified
		{
			get
			{
				return this.driverCurrentWorkStateFieldSpecified;
			}
			set
			{
				this.driverCurrentWorkStateFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, IsNullable=true, Order=17)]
		public WorkState? coDriverCurrentWorkState
		{
			get
			{
				return this.coDriverCurrentWorkStateField;
			}
			set
			{
				this.coDriverCurrentWorkStateField = value;
			}
		}

		[XmlIgnore]
		public bool coDriverCurrentWorkStateSpecified
		{
			get
			{
				return this.coDriverCurrentWorkStateFieldSpecified;
			}
			set
			{
				this.coDriverCurrentWorkStateFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, IsNullable=true, Order=18)]
		public DriverIdentity driver
		{
			get
			{
				return this.driverField;
			}
			set
			{
				this.driverField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, IsNullable=true, Order=19)]
		public DriverIdentity coDriver
		{
			get
			{
				return this.coDriverField;
			}
			set
			{
				this.coDriverField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=20)]
		public string rllBTAddress
		{
			get
			{
				return this.rllBTAddressField;
			}
			set
			{
				this.rllBTAddressField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=21)]
		public int ignitionState
		{
			get
			{
				return this.ignitionStateField;
			}
			set
			{
				this.ignitionStateField = value;
			}
		}

		[XmlIgnore]
		public bool ignitionStateSpecified
		{
			get
			{
				return this.ignitionStateFieldSpecified;
			}
			set
			{
				this.ignitionStateFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=22)]
		public int odometer
		{
			get
			{
				return this.odometerField;
			}
			set
			{
				this.odometerField = value;
			}
		}

		[XmlIgnore]
		public bool odometerSpecified
		{
			get
			{
				return this.odometerFieldSpecified;
			}
			set
			{
				this.odometerFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=23)]
		public int distanceToDestination
		{
			get
			{
				return this.distanceToDestinationField;
			}
			set
			{
				this.distanceToDestinationField = value;
			}
		}

		[XmlIgnore]
		public bool distanceToDestinationSpecified
		{
			get
			{
				return this.distanceToDestinationFieldSpecified;
			}
			set
			{
				this.distanceToDestinationFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=24)]
		public int tripMode
		{
			get
			{
				return this.tripModeField;
			}
			set
			{
				this.tripModeField = value;
			}
		}

		[XmlIgnore]
		public bool tripModeSpecified
		{
			get
			{
				return this.tripModeFieldSpecified;
			}
			set
			{
				this.tripModeFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=25)]
		public int standstillState
		{
			get
			{
				return this.standstillStateField;
			}
			set
			{
				this.standstillStateField = value;
			}
		}

		[XmlIgnore]
		public bool standstillStateSpecified
		{
			get
			{
				return this.standstillStateFieldSpecified;
			}
			set
			{
				this.standstillStateFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=26)]
		public DateTime ignitionTime
		{
			get
			{
				return this.ignitionTimeField;
			}
			set
			{
				this.ignitionTimeField = value;
			}
		}

		[XmlIgnore]
		public bool ignitionTimeSpecified
		{
			get
			{
				return this.ignitionTimeFieldSpecified;
			}
			set
			{
				this.ignitionTimeFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=27)]
		public int pndConnected
		{
			get
			{
				return this.pndConnectedField;
			}
			set
			{
				this.pndConnectedField = value;
			}
		}

		[XmlIgnore]
		public bool pndConnectedSpecified
		{
			get
			{
				return this.pndConnectedFieldSpecified;
			}
			set
			{
				this.pndConnectedFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=28)]
		public string orderNo
		{
			get
			{
				return this.orderNoField;
			}
			set
			{
				this.orderNoField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=29)]
		public string driverName
		{
			get
			{
				return this.driverNameField;
			}
			set
			{
				this.driverNameField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=30)]
		public string driverTelMobile
		{
			get
			{
				return this.driverTelMobileField;
			}
			set
			{
				this.driverTelMobileField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=31)]
		public string coDriverName
		{
			get
			{
				return this.coDriverNameField;
			}
			set
			{
				this.coDriverNameField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=32)]
		public string coDriverTelMobile
		{
			get
			{
				return this.coDriverTelMobileField;
			}
			set
			{
				this.coDriverTelMobileField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=33)]
		public DateTime posTime
		{
			get
			{
				return this.posTimeField;
			}
			set
			{
				this.posTimeField = value;
			}
		}

		[XmlIgnore]
		public bool posTimeSpecified
		{
			get
			{
				return this.posTimeFieldSpecified;
			}
			set
			{
				this.posTimeFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=34)]
		public int fuelLevel
		{
			get
			{
				return this.fuelLevelField;
			}
			set
			{
				this.fuelLevelField = value;
			}
		}

		[XmlIgnore]
		public bool fuelLevelSpecified
		{
			get
			{
				return this.fuelLevelFieldSpecified;
			}
			set
			{
				this.fuelLevelFieldSpecified = value;
			}
		}

		[XmlElement("driverKeyDeviceAddresses", Form=XmlSchemaForm.Unqualified, Order=35)]
		public string[] driverKeyDeviceAddresses
		{
			get
			{
				return this.driverKeyDeviceAddressesField;
			}
			set
			{
				this.driverKeyDeviceAddressesField = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=36)]
		public int fuelLevelMilliliters
		{
			get
			{
				return this.fuelLevelMillilitersField;
			}
			set
			{
				this.fuelLevelMillilitersField = value;
			}
		}

		[XmlIgnore]
		public bool fuelLevelMillilitersSpecified
		{
			get
			{
				return this.fuelLevelMillilitersFieldSpecified;
			}
			set
			{
				this.fuelLevelMillilitersFieldSpecified = value;
			}
		}

		[XmlElement(Form=XmlSchemaForm.Unqualified, Order=37)]
		public long engineOperatingTime
		{
			get
			{
				return this.engineOperatingTimeField;
			}
			set
			{
				this.engineOperatingTimeField = value;
			}
		}

		[XmlIgnore]
		public bool engineOperatingTimeSpecified
		{
			get
			{
				return this.engineOperatingTimeFieldSpecified;
			}
			set
			{
				this.engineOperatingTimeFieldSpecified = value;
			}
		}

		public ObjectReport()
		{
		}
	}
}
