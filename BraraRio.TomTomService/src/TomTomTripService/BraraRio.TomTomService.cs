using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.Serialization;

internal static class Module1
{
}

namespace BraraRio.TomTomService.TomTomTripService
{

[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlIncludeAttribute(typeof(ObjectToGroupParameter))]
[XmlIncludeAttribute(typeof(WorkingTimesParameter))]
[XmlIncludeAttribute(typeof(IdleExceptionsParameter))]
[XmlIncludeAttribute(typeof(GetCrashLogParameter))]
[XmlIncludeAttribute(typeof(StandStillReportParam))]
[XmlIncludeAttribute(typeof(WorkStateChangeParameter))]
[XmlIncludeAttribute(typeof(LogBookUpdateDriverParameter))]
[XmlIncludeAttribute(typeof(AccelerationEventsParameter))]
[XmlIncludeAttribute(typeof(ObjectGroupNameParameter))]
[XmlIncludeAttribute(typeof(DriverIdentityParameter))]
[XmlIncludeAttribute(typeof(ObjectKpiParameter))]
[XmlIncludeAttribute(typeof(AbstractKpiParameter))]
[XmlIncludeAttribute(typeof(DriverGroupParameter))]
[XmlIncludeAttribute(typeof(AdvancedDateRangeParameter))]
[XmlIncludeAttribute(typeof(SpeedingEventsParameter))]
[XmlIncludeAttribute(typeof(SwitchOutputParameter))]
[XmlIncludeAttribute(typeof(DriverScoreParameter))]
[XmlIncludeAttribute(typeof(DateRangeAndMandatoryObjectIdentityParameter))]
[XmlIncludeAttribute(typeof(UpdateDriverParameter))]
[XmlIncludeAttribute(typeof(DriverAndDriverGroupFilterParameter))]
[XmlIncludeAttribute(typeof(DrivingLicense))]
[XmlIncludeAttribute(typeof(DrivingLicenseType))]
[XmlIncludeAttribute(typeof(ObjectAndObjectGroupFilterParameter))]
[XmlIncludeAttribute(typeof(DeleteObjectGroupParameter))]
[XmlIncludeAttribute(typeof(KpiParameter))]
[XmlIncludeAttribute(typeof(UpdateObjectGroupParameter))]
[XmlIncludeAttribute(typeof(InsertObjectGroupParameter))]
[XmlIncludeAttribute(typeof(ManagedIntegerParameter))]
[XmlIncludeAttribute(typeof(TripReportParameters))]
[XmlIncludeAttribute(typeof(DateRangeAndOptionalDriverParameter))]
[XmlIncludeAttribute(typeof(ShowTracksParameter))]
[XmlIncludeAttribute(typeof(LogBookUpdateParameter))]
[XmlIncludeAttribute(typeof(DriverGroupFilterParameter))]
[XmlIncludeAttribute(typeof(InsertDriverParameter))]
[XmlIncludeAttribute(typeof(ManagedFloatParameter))]
[XmlIncludeAttribute(typeof(DeleteDriverParameter))]
[XmlIncludeAttribute(typeof(DriverToGroupParameter))]
[XmlIncludeAttribute(typeof(ResultQuantifierParameter))]
[XmlIncludeAttribute(typeof(FilterParameter))]
[XmlIncludeAttribute(typeof(ManagedEventLevelParameter))]
[XmlIncludeAttribute(typeof(LogbookModeParameter))]
[XmlIncludeAttribute(typeof(DriverVehicleAssignmentParameter))]
[XmlIncludeAttribute(typeof(AuthenticationParameters))]
[XmlIncludeAttribute(typeof(NearestVehicleParameter))]
[XmlIncludeAttribute(typeof(GeneralParameters))]
[XmlIncludeAttribute(typeof(ObjectFilterParameter))]
[XmlIncludeAttribute(typeof(DriverFilterParameter))]
[XmlIncludeAttribute(typeof(DateRangeAndOptionalObjectParameter))]
[XmlIncludeAttribute(typeof(IOStatusParameter))]
[XmlIncludeAttribute(typeof(ObjectIdentityParameter))]
[XmlIncludeAttribute(typeof(DriverKpiParameter))]
[XmlIncludeAttribute(typeof(DateRange))]
[XmlIncludeAttribute(typeof(TripIdReportParameter))]
[XmlIncludeAttribute(typeof(IOParameter))]
[XmlTypeAttribute(Namespace = "http://connect.webfleet.tomtomwork.com/parameters")]
public abstract class ParameterBase : System.ComponentModel.INotifyPropertyChanged
{

    private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

    public event PropertyChangedEventHandler PropertyChanged
    {
         [MethodImpl(MethodImplOptions.Synchronized)]
        add {
            this.PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(this.PropertyChangedEvent, value);
        }
         [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
            this.PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(this.PropertyChangedEvent, value);
        }
    }

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "http://connect.webfleet.tomtomwork.com/parameters")]
public class AuthenticationParameters : ParameterBase
{

    private string accountNameField;

    private string sessionTokenField;

    private string userNameField;

    private string passwordField;

    private string apiKeyField;

    private string accessTokenField;

    [XmlElementAttribute(IsNullable = true, Form = XmlSchemaForm.Unqualified, Order = 0)]
    [DefaultValueAttribute("")]
    public string accountName
    {
        get
        {
            return this.accountNameField;
        }
        set
        {
            this.accountNameField = value;
        }
    }

    [XmlElementAttribute(IsNullable = true, Form = XmlSchemaForm.Unqualified, Order = 1)]
    [DefaultValueAttribute("")]
    public string sessionToken
    {
        get
        {
            return this.sessionTokenField;
        }
        set
        {
            this.sessionTokenField = value;
        }
    }

    [XmlElementAttribute(IsNullable = true, Form = XmlSchemaForm.Unqualified, Order = 2)]
    [DefaultValueAttribute("")]
    public string userName
    {
        get
        {
            return this.userNameField;
        }
        set
        {
            this.userNameField = value;
        }
    }

    [XmlElementAttribute(IsNullable = true, Form = XmlSchemaForm.Unqualified, Order = 3)]
    [DefaultValueAttribute("")]
    public string password
    {
        get
        {
            return this.passwordField;
        }
        set
        {
            this.passwordField = value;
        }
    }

    [XmlElementAttribute(IsNullable = true, Form = XmlSchemaForm.Unqualified, Order = 4)]
    public string apiKey
    {
        get
        {
            return this.apiKeyField;
        }
        set
        {
            this.apiKeyField = value;
        }
    }

    [XmlElementAttribute(IsNullable = true, Form = XmlSchemaForm.Unqualified, Order = 5)]
    [DefaultValueAttribute("")]
    public string accessToken
    {
        get
        {
            return this.accessTokenField;
        }
        set
        {
            this.accessTokenField = value;
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlIncludeAttribute(typeof(ObjectReport))]
[XmlIncludeAttribute(typeof(MobileObject))]
[XmlTypeAttribute(Namespace = "http://connect.webfleet.tomtomwork.com/transfer/objects")]
public class BasicObject : ObjectIdentity
{

    private string objectNameField;

    [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 0)]
    public string objectName
    {
        get
        {
            return this.objectNameField;
        }
        set
        {
            this.objectNameField = value;
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlIncludeAttribute(typeof(abstractRemainingDrivingTimesTO))]
[XmlIncludeAttribute(typeof(RemainingDrivingTimesEU))]
[XmlIncludeAttribute(typeof(CrashLog))]
[XmlIncludeAttribute(typeof(LogBookHistoryEntry))]
[XmlIncludeAttribute(typeof(TrackingPosition))]
[XmlIncludeAttribute(typeof(restBalanceTO))]
[XmlIncludeAttribute(typeof(AddressGroup))]
[XmlIncludeAttribute(typeof(AddressToGroup))]
[XmlIncludeAttribute(typeof(TripSettingsTO))]
[XmlIncludeAttribute(typeof(BasicObject))]
[XmlIncludeAttribute(typeof(CompleteLocationWithAdditionalInformation))]
[XmlIncludeAttribute(typeof(DescribedLocation))]
[XmlIncludeAttribute(typeof(CompleteLocation))]
[XmlIncludeAttribute(typeof(BasicLocation))]
[XmlIncludeAttribute(typeof(Location))]
[XmlIncludeAttribute(typeof(WorkStateChange))]
[XmlIncludeAttribute(typeof(NearestVehicleTO))]
[XmlIncludeAttribute(typeof(DriverIdentity))]
[XmlIncludeAttribute(typeof(AddressIdentity))]
[XmlIncludeAttribute(typeof(Address))]
[XmlIncludeAttribute(typeof(BasicStartAndEndPosWithCoordinates))]
[XmlIncludeAttribute(typeof(StartAndEndPosWithCoordinates))]
[XmlIncludeAttribute(typeof(BasicStartAndEndPosition))]
[XmlIncludeAttribute(typeof(Travel))]
[XmlIncludeAttribute(typeof(NavDestination))]
[XmlIncludeAttribute(typeof(BasicGeoPosition))]
[XmlIncludeAttribute(typeof(GeoPosition))]
[XmlIncludeAttribute(typeof(ContactData))]
[XmlIncludeAttribute(typeof(AddressToGroupRelationship))]
[XmlIncludeAttribute(typeof(PhoneContact))]
[XmlIncludeAttribute(typeof(ServiceOpResult))]
[XmlIncludeAttribute(typeof(DriverRdtRules))]
[XmlIncludeAttribute(typeof(ErrorInfo))]
[XmlIncludeAttribute(typeof(KeyValuePair))]
[XmlIncludeAttribute(typeof(RoutingData))]
[XmlIncludeAttribute(typeof(GenericServiceQueryOpResult))]
[XmlIncludeAttribute(typeof(GenericServiceWriteOpResult))]
[XmlIncludeAttribute(typeof(ServiceQueryOpResult))]
[XmlIncludeAttribute(typeof(DeviceIdentity))]
[XmlIncludeAttribute(typeof(Pnd))]
[XmlIncludeAttribute(typeof(MapInfo))]
[XmlIncludeAttribute(typeof(SwitchOutputTO))]
[XmlIncludeAttribute(typeof(DriverVehicleAssignment))]
[XmlIncludeAttribute(typeof(ServiceWriteOpResult))]
[XmlIncludeAttribute(typeof(Contract))]
[XmlIncludeAttribute(typeof(Obu))]
[XmlIncludeAttribute(typeof(Sim))]
[XmlIncludeAttribute(typeof(DetailedVehicleParameter))]
[XmlIncludeAttribute(typeof(LogBookEntry))]
[XmlIncludeAttribute(typeof(OptiDriveIndicator))]
[XmlIncludeAttribute(typeof(ReportedTrip))]
[XmlIncludeAttribute(typeof(TripIdentity))]
[XmlIncludeAttribute(typeof(BasicTrip))]
[XmlIncludeAttribute(typeof(ObjectKpiContainer))]
[XmlIncludeAttribute(typeof(DriverKpiContainer))]
[XmlIncludeAttribute(typeof(AbstractKpiContainerTO))]
[XmlIncludeAttribute(typeof(AccelerationEvent1))]
[XmlIncludeAttribute(typeof(KpiTO))]
[XmlIncludeAttribute(typeof(ObjectIOStatusContainer))]
[XmlIncludeAttribute(typeof(StandStillList))]
[XmlIncludeAttribute(typeof(IOStatusTO))]
[XmlIncludeAttribute(typeof(IdleException))]
[XmlIncludeAttribute(typeof(KpiContainerTO))]
[XmlIncludeAttribute(typeof(SpeedingEvent))]
[XmlIncludeAttribute(typeof(TripOptiDriveIndicator))]
[XmlIncludeAttribute(typeof(LogBookDriverUpdate))]
[XmlIncludeAttribute(typeof(WorkingTime))]
[XmlIncludeAttribute(typeof(TripSummary))]
[XmlIncludeAttribute(typeof(WakeupTimersTO))]
[XmlIncludeAttribute(typeof(objectDetails))]
[XmlIncludeAttribute(typeof(ObjectIdentity))]
[XmlIncludeAttribute(typeof(BasicDriver))]
[XmlIncludeAttribute(typeof(DriverIdentityAndName))]
[XmlIncludeAttribute(typeof(ObjectReport))]
[XmlIncludeAttribute(typeof(MobileObject))]
[XmlIncludeAttribute(typeof(UsageTime))]
[XmlIncludeAttribute(typeof(ContractDevice))]
[XmlIncludeAttribute(typeof(LogBookUpdate))]
[XmlIncludeAttribute(typeof(DriverGroupDriverRelationship))]
[XmlIncludeAttribute(typeof(DriverGroup))]
[XmlIncludeAttribute(typeof(BasicPosition))]
[XmlIncludeAttribute(typeof(InputOutput))]
[XmlIncludeAttribute(typeof(GPSFix))]
[XmlIncludeAttribute(typeof(DriverKey))]
[XmlIncludeAttribute(typeof(Driver))]
[XmlIncludeAttribute(typeof(ObjectGroupIdentity))]
[XmlIncludeAttribute(typeof(PersonName))]
[XmlIncludeAttribute(typeof(ObjectGroupObjectRelation))]
[XmlIncludeAttribute(typeof(StartAndEndPosition))]
[XmlTypeAttribute(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
public class TransferObjectBase : System.ComponentModel.INotifyPropertyChanged
{

    private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

    public event PropertyChangedEventHandler PropertyChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
            this.PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(this.PropertyChangedEvent, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
            this.PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(this.PropertyChangedEvent, value);
        }
    }

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
        if ((propertyChanged != null))
        {
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "http://connect.webfleet.tomtomwork.com/transfer/tour")]
public class UsageTime : TransferObjectBase
{

    private BasicObject objectField;

    private StartAndEndPosition startAndEndPositionsField;

    private long durationField;

    private bool durationFieldSpecified;

    private int distanceField;

    private bool distanceFieldSpecified;

    private string driverCodeField;

    private string driverNoField;

    private string driverNameField;

    private long pauseTimeField;

    private bool pauseTimeFieldSpecified;

    [XmlElementAttribute(IsNullable = true, Form = XmlSchemaForm.Unqualified, Order = 0)]
    public BasicObject @object
    {
        get
        {
            return this.objectField;
        }
        set
        {
            this.objectField = value;
        }
    }

    [XmlElementAttribute(IsNullable = true, Form = XmlSchemaForm.Unqualified, Order = 1)]
    public StartAndEndPosition startAndEndPositions
    {
        get
        {
            return this.startAndEndPositionsField;
        }
        set
        {
            this.startAndEndPositionsField = value;
        }
    }

    [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 2)]
    public long duration
    {
        get
        {
            return this.durationField;
        }
        set
        {
            this.durationField = value;
        }
    }

    [XmlIgnoreAttribute()]
    public bool durationSpecified
    {
        get
        {
            return this.durationFieldSpecified;
        }
        set
        {
            this.durationFieldSpecified = value;
        }
    }

    [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 3)]
    public int distance
    {
        get
        {
            return this.distanceField;
        }
        set
        {
            this.distanceField = value;
        }
    }

    [XmlIgnoreAttribute()]
    public bool distanceSpecified
    {
        get
        {
            return this.distanceFieldSpecified;
        }
        set
        {
            this.distanceFieldSpecified = value;
        }
    }

    [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 4)]
    public string driverCode
    {
        get
        {
            return this.driverCodeField;
        }
        set
        {
            this.driverCodeField = value;
        }
    }

    [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 5)]
    public string driverNo
    {
        get
        {
            return this.driverNoField;
        }
        set
        {
            this.driverNoField = value;
        }
    }

    [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 6)]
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

    [XmlElementAttribute(Form = XmlSchemaForm.Unqualified, Order = 7)]
    public long pauseTime
    {
        get
        {
            return this.pauseTimeField;
        }
        set
        {
            this.pauseTimeField = value;
        }
    }

    [XmlIgnoreAttribute()]
    public bool pauseTimeSpecified
    {
        get
        {
            return this.pauseTimeFieldSpecified;
        }
        set
        {
            this.pauseTimeFieldSpecified = value;
        }
    }
}

[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlIncludeAttribute(typeof(ObjectReport))]
[XmlIncludeAttribute(typeof(MobileObject))]
[XmlIncludeAttribute(typeof(BasicObject))]
[XmlIncludeAttribute(typeof(ContractDevice))]
[XmlIncludeAttribute(typeof(objectDetails))]
[XmlIncludeAttribute(typeof(DetailedVehicleParameter))]
[XmlIncludeAttribute(typeof(WakeupTimersTO))]
[XmlIncludeAttribute(typeof(TripSettingsTO))]
[XmlTypeAttribute(Namespace = "http://connect.webfleet.tomtomwork.com/transfer/objects")]
public class ObjectIdentity : TransferObjectBase
{

    private string objectNoField;

    private string objectUidField;

    private string externalIdField;

    [XmlAttributeAttribute()]
    public string objectNo
    {
        get
        {
            return this.objectNoField;
        }
        set
        {
            this.objectNoField = value;
        }
    }

    [XmlAttributeAttribute()]
    public string objectUid
    {
        get
        {
            return this.objectUidField;
        }
        set
        {
            this.objectUidField = value;
        }
    }

    [XmlAttributeAttribute()]
    public string externalId
    {
        get
        {
            return this.externalIdField;
        }
        set
        {
            this.externalIdField = value;
        }
    }
}

}
