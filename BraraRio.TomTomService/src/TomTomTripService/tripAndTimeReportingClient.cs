namespace BraraRio.TomTomService.TomTomTripService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class tripAndTimeReportingClient : System.ServiceModel.ClientBase<tripAndTimeReporting>, tripAndTimeReporting {
        
        public tripAndTimeReportingClient() {
        }
        
        public tripAndTimeReportingClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public tripAndTimeReportingClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public tripAndTimeReportingClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public tripAndTimeReportingClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showIOReportResponse tripAndTimeReporting.showIOReport(showIOReport request) {
            return base.Channel.showIOReport(request);
        }
        
        public GenericServiceQueryOpResult showIOReport(AuthenticationParameters aParm, GeneralParameters gParm, IOParameter ioParam) {
            showIOReport inValue = new showIOReport();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.ioParam = ioParam;
            showIOReportResponse retVal = ((tripAndTimeReporting)(this)).showIOReport(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDriverKPIsResponse tripAndTimeReporting.getDriverKPIs(getDriverKPIs request) {
            return base.Channel.getDriverKPIs(request);
        }
        
        public GenericServiceQueryOpResult getDriverKPIs(AuthenticationParameters aParm, GeneralParameters gParm, DriverKpiParameter kpiParam) {
            getDriverKPIs inValue = new getDriverKPIs();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.kpiParam = kpiParam;
            getDriverKPIsResponse retVal = ((tripAndTimeReporting)(this)).getDriverKPIs(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showAccelerationEventsResponse tripAndTimeReporting.showAccelerationEvents(showAccelerationEvents request) {
            return base.Channel.showAccelerationEvents(request);
        }
        
        public GenericServiceQueryOpResult showAccelerationEvents(AuthenticationParameters aParm, GeneralParameters gParm, AccelerationEventsParameter accelerationEventsParam) {
            showAccelerationEvents inValue = new showAccelerationEvents();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.accelerationEventsParam = accelerationEventsParam;
            showAccelerationEventsResponse retVal = ((tripAndTimeReporting)(this)).showAccelerationEvents(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showOptiDriveIndicatorResponse tripAndTimeReporting.showOptiDriveIndicator(showOptiDriveIndicator request) {
            return base.Channel.showOptiDriveIndicator(request);
        }
        
        public GenericServiceQueryOpResult showOptiDriveIndicator(AuthenticationParameters aParm, GeneralParameters gParm, DriverScoreParameter optiDriveIndicatorParam) {
            showOptiDriveIndicator inValue = new showOptiDriveIndicator();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.optiDriveIndicatorParam = optiDriveIndicatorParam;
            showOptiDriveIndicatorResponse retVal = ((tripAndTimeReporting)(this)).showOptiDriveIndicator(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showLogbookResponse tripAndTimeReporting.showLogbook(showLogbook request) {
            return base.Channel.showLogbook(request);
        }
        
        public GenericServiceQueryOpResult showLogbook(AuthenticationParameters aParm, GeneralParameters gParm, DateRangeAndMandatoryObjectIdentityParameter logBookReportParam, TripIdReportParameter logBookReportTripIdParam, AdvancedDateRangeParameter advancedDateRangeParameter) {
            showLogbook inValue = new showLogbook();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.logBookReportParam = logBookReportParam;
            inValue.logBookReportTripIdParam = logBookReportTripIdParam;
            inValue.advancedDateRangeParameter = advancedDateRangeParameter;
            showLogbookResponse retVal = ((tripAndTimeReporting)(this)).showLogbook(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getObjectKPIsResponse tripAndTimeReporting.getObjectKPIs(getObjectKPIs request) {
            return base.Channel.getObjectKPIs(request);
        }
        
        public GenericServiceQueryOpResult getObjectKPIs(AuthenticationParameters aParm, GeneralParameters gParm, ObjectKpiParameter kpiParam) {
            getObjectKPIs inValue = new getObjectKPIs();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.kpiParam = kpiParam;
            getObjectKPIsResponse retVal = ((tripAndTimeReporting)(this)).getObjectKPIs(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showSpeedingEventsResponse tripAndTimeReporting.showSpeedingEvents(showSpeedingEvents request) {
            return base.Channel.showSpeedingEvents(request);
        }
        
        public GenericServiceQueryOpResult showSpeedingEvents(AuthenticationParameters aParm, GeneralParameters gParm, SpeedingEventsParameter speedingEventParam) {
            showSpeedingEvents inValue = new showSpeedingEvents();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.speedingEventParam = speedingEventParam;
            showSpeedingEventsResponse retVal = ((tripAndTimeReporting)(this)).showSpeedingEvents(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showObjectAccelerationEventsResponse tripAndTimeReporting.showObjectAccelerationEvents(showObjectAccelerationEvents request) {
            return base.Channel.showObjectAccelerationEvents(request);
        }
        
        public GenericServiceQueryOpResult showObjectAccelerationEvents(AuthenticationParameters aParm, GeneralParameters gParm, AccelerationEventsParameter accelerationEventsParam) {
            showObjectAccelerationEvents inValue = new showObjectAccelerationEvents();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.accelerationEventsParam = accelerationEventsParam;
            showObjectAccelerationEventsResponse retVal = ((tripAndTimeReporting)(this)).showObjectAccelerationEvents(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateLogbookDriverResponse tripAndTimeReporting.updateLogbookDriver(updateLogbookDriver request) {
            return base.Channel.updateLogbookDriver(request);
        }
        
        public GenericServiceWriteOpResult updateLogbookDriver(AuthenticationParameters aParm, GeneralParameters gParm, LogBookUpdateDriverParameter logBookDriverUpdateParam) {
            updateLogbookDriver inValue = new updateLogbookDriver();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.logBookDriverUpdateParam = logBookDriverUpdateParam;
            updateLogbookDriverResponse retVal = ((tripAndTimeReporting)(this)).updateLogbookDriver(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showTripSummaryReportResponse tripAndTimeReporting.showTripSummaryReport(showTripSummaryReport request) {
            return base.Channel.showTripSummaryReport(request);
        }
        
        public GenericServiceQueryOpResult showTripSummaryReport(AuthenticationParameters aParm, GeneralParameters gParm, DateRangeAndOptionalObjectParameter tripSummaryReportParam) {
            showTripSummaryReport inValue = new showTripSummaryReport();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.tripSummaryReportParam = tripSummaryReportParam;
            showTripSummaryReportResponse retVal = ((tripAndTimeReporting)(this)).showTripSummaryReport(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showWorkingTimesResponse tripAndTimeReporting.showWorkingTimes(showWorkingTimes request) {
            return base.Channel.showWorkingTimes(request);
        }
        
        public GenericServiceQueryOpResult showWorkingTimes(AuthenticationParameters aParm, GeneralParameters gParm, WorkingTimesParameter workingTimesParam) {
            showWorkingTimes inValue = new showWorkingTimes();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.workingTimesParam = workingTimesParam;
            showWorkingTimesResponse retVal = ((tripAndTimeReporting)(this)).showWorkingTimes(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateLogbookModeResponse tripAndTimeReporting.updateLogbookMode(updateLogbookMode request) {
            return base.Channel.updateLogbookMode(request);
        }
        
        public GenericServiceWriteOpResult updateLogbookMode(AuthenticationParameters aParm, GeneralParameters gParm, LogbookModeParameter logbookMode) {
            updateLogbookMode inValue = new updateLogbookMode();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.logbookMode = logbookMode;
            updateLogbookModeResponse retVal = ((tripAndTimeReporting)(this)).updateLogbookMode(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showStandStillReportResponse tripAndTimeReporting.showStandStillReport(showStandStillReport request) {
            return base.Channel.showStandStillReport(request);
        }
        
        public GenericServiceQueryOpResult showStandStillReport(AuthenticationParameters aParm, GeneralParameters gParm, StandStillReportParam standStillReportParam) {
            showStandStillReport inValue = new showStandStillReport();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.standStillReportParam = standStillReportParam;
            showStandStillReportResponse retVal = ((tripAndTimeReporting)(this)).showStandStillReport(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateWorkStateResponse tripAndTimeReporting.updateWorkState(updateWorkState request) {
            return base.Channel.updateWorkState(request);
        }
        
        public GenericServiceWriteOpResult updateWorkState(AuthenticationParameters aParm, GeneralParameters gParm, DriverIdentityParameter driverParam, WorkStateChangeParameter workStateChangeParam) {
            updateWorkState inValue = new updateWorkState();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.driverParam = driverParam;
            inValue.workStateChangeParam = workStateChangeParam;
            updateWorkStateResponse retVal = ((tripAndTimeReporting)(this)).updateWorkState(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showDigitalInputStateMileageResponse tripAndTimeReporting.showDigitalInputStateMileage(showDigitalInputStateMileage request) {
            return base.Channel.showDigitalInputStateMileage(request);
        }
        
        public GenericServiceQueryOpResult showDigitalInputStateMileage(AuthenticationParameters aParm, GeneralParameters gParm, IOStatusParameter ioParam) {
            showDigitalInputStateMileage inValue = new showDigitalInputStateMileage();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.ioParam = ioParam;
            showDigitalInputStateMileageResponse retVal = ((tripAndTimeReporting)(this)).showDigitalInputStateMileage(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getKPIsResponse tripAndTimeReporting.getKPIs(getKPIs request) {
            return base.Channel.getKPIs(request);
        }
        
        public GenericServiceQueryOpResult getKPIs(AuthenticationParameters aParm, GeneralParameters gParm, KpiParameter kpiParam) {
            getKPIs inValue = new getKPIs();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.kpiParam = kpiParam;
            getKPIsResponse retVal = ((tripAndTimeReporting)(this)).getKPIs(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showIdleExceptionsResponse tripAndTimeReporting.showIdleExceptions(showIdleExceptions request) {
            return base.Channel.showIdleExceptions(request);
        }
        
        public GenericServiceQueryOpResult showIdleExceptions(AuthenticationParameters aParm, GeneralParameters gParm, IdleExceptionsParameter idleExceptionsParam) {
            showIdleExceptions inValue = new showIdleExceptions();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.idleExceptionsParam = idleExceptionsParam;
            showIdleExceptionsResponse retVal = ((tripAndTimeReporting)(this)).showIdleExceptions(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showObjectSpeedingEventsResponse tripAndTimeReporting.showObjectSpeedingEvents(showObjectSpeedingEvents request) {
            return base.Channel.showObjectSpeedingEvents(request);
        }
        
        public GenericServiceQueryOpResult showObjectSpeedingEvents(AuthenticationParameters aParm, GeneralParameters gParm, DateRangeAndMandatoryObjectIdentityParameter speedingEventParam) {
            showObjectSpeedingEvents inValue = new showObjectSpeedingEvents();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.speedingEventParam = speedingEventParam;
            showObjectSpeedingEventsResponse retVal = ((tripAndTimeReporting)(this)).showObjectSpeedingEvents(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCrashLogResponse tripAndTimeReporting.getCrashLog(getCrashLog request) {
            return base.Channel.getCrashLog(request);
        }
        
        public GenericServiceQueryOpResult getCrashLog(AuthenticationParameters aParm, GeneralParameters gParm, GetCrashLogParameter getCrashLogParam) {
            getCrashLog inValue = new getCrashLog();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.getCrashLogParam = getCrashLogParam;
            getCrashLogResponse retVal = ((tripAndTimeReporting)(this)).getCrashLog(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showLogbookReportResponse tripAndTimeReporting.showLogbookReport(showLogbookReport request) {
            return base.Channel.showLogbookReport(request);
        }
        
        public GenericServiceQueryOpResult showLogbookReport(AuthenticationParameters aParm, GeneralParameters gParm, DateRangeAndMandatoryObjectIdentityParameter logBookReportParam) {
            showLogbookReport inValue = new showLogbookReport();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.logBookReportParam = logBookReportParam;
            showLogbookReportResponse retVal = ((tripAndTimeReporting)(this)).showLogbookReport(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showLogbookHistoryResponse tripAndTimeReporting.showLogbookHistory(showLogbookHistory request) {
            return base.Channel.showLogbookHistory(request);
        }
        
        public GenericServiceQueryOpResult showLogbookHistory(AuthenticationParameters aParm, GeneralParameters gParm, DateRangeAndMandatoryObjectIdentityParameter logBookReportParam, TripIdReportParameter logBookReportTripIdParam) {
            showLogbookHistory inValue = new showLogbookHistory();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.logBookReportParam = logBookReportParam;
            inValue.logBookReportTripIdParam = logBookReportTripIdParam;
            showLogbookHistoryResponse retVal = ((tripAndTimeReporting)(this)).showLogbookHistory(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showTracksResponse tripAndTimeReporting.showTracks(showTracks request) {
            return base.Channel.showTracks(request);
        }
        
        public GenericServiceQueryOpResult showTracks(AuthenticationParameters aParm, GeneralParameters gParm, ShowTracksParameter showTracksParam) {
            showTracks inValue = new showTracks();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.showTracksParam = showTracksParam;
            showTracksResponse retVal = ((tripAndTimeReporting)(this)).showTracks(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRemainingDrivingTimesEUResponse tripAndTimeReporting.getRemainingDrivingTimesEU(getRemainingDrivingTimesEU request) {
            return base.Channel.getRemainingDrivingTimesEU(request);
        }
        
        public GenericServiceQueryOpResult getRemainingDrivingTimesEU(AuthenticationParameters aParm, GeneralParameters gParm, DriverIdentityParameter driverParam, DriverGroupFilterParameter driverGroupParam) {
            getRemainingDrivingTimesEU inValue = new getRemainingDrivingTimesEU();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.driverParam = driverParam;
            inValue.driverGroupParam = driverGroupParam;
            getRemainingDrivingTimesEUResponse retVal = ((tripAndTimeReporting)(this)).getRemainingDrivingTimesEU(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateLogbookResponse tripAndTimeReporting.updateLogbook(updateLogbook request) {
            return base.Channel.updateLogbook(request);
        }
        
        public GenericServiceWriteOpResult updateLogbook(AuthenticationParameters aParm, GeneralParameters gParm, LogBookUpdateParameter logBookUpdateParam) {
            updateLogbook inValue = new updateLogbook();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.logBookUpdateParam = logBookUpdateParam;
            updateLogbookResponse retVal = ((tripAndTimeReporting)(this)).updateLogbook(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        showTripReportResponse tripAndTimeReporting.showTripReport(showTripReport request) {
            return base.Channel.showTripReport(request);
        }
        
        public GenericServiceQueryOpResult showTripReport(AuthenticationParameters aParm, GeneralParameters gParm, TripReportParameters tripReportParam) {
            showTripReport inValue = new showTripReport();
            inValue.aParm = aParm;
            inValue.gParm = gParm;
            inValue.tripReportParam = tripReportParam;
            showTripReportResponse retVal = ((tripAndTimeReporting)(this)).showTripReport(inValue);
            return retVal.@return;
        }
    }
}
