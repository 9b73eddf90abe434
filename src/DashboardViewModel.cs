/*
 * Holds the live state of one extraction-and-import run for display: document counters, status
 * messages, button states, and elapsed and remaining times, each raising PropertyChanged for
 * bindings. Worker code updates the counters and calls SuspendTreatement and StopTreatement at its
 * checkpoints. The UI flips SuspendImport and StopImport, whose setters update button texts,
 * statuses, the timer and the shared CancellationTokenSource. A one-second System.Timers.Timer
 * advances elapsed time and estimates the time left from the ratio of processed to total
 * documents. Totals are clamped so they never read below what has already been processed, and the
 * Angular* total setters also choose a gauge tick step.
 */
using DataImporterDAO;
using GalaSoft.MvvmLight;
using DICommon.Resources;
using System;
using System.ComponentModel;
using System.Windows;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Windows.Threading;

namespace DICommon
{
    /// <summary>
    /// The XmlInclude attributes let XmlSerializer handle those config subclasses wherever this
    /// view model is serialized.
    /// </summary>
    [XmlInclude(typeof(MirovelConfig))]
    [XmlInclude(typeof(GenericConfig))]
    public class DashboardViewModel : ViewModelBase, INotifyPropertyChanged, IDisposable, ICloneable
    {
        #region Properties
        /// <summary>
        /// These are log lists bound to the UI. AddDIMessage routes each message to one of them by
        /// its ReportAction and keeps each list at or below MaxDIMessages.
        /// </summary>
        public ObservableCollection<DIMessage> DIExtractionMessages { get; set; } = new ObservableCollection<DIMessage>();
        public ObservableCollection<DIMessage> DIImportMessages { get; set; } = new ObservableCollection<DIMessage>();
        /// <summary>
        /// XmlIgnore keeps the timer out of the XML form of this object.
        /// </summary>
        [XmlIgnore]
        public System.Timers.Timer Timer;

        /// <summary>
        /// This lock guards only the setters of NbDocsImported and NbDocsErrorImport, running their
        /// assignment and notifications one at a time. The getters and the other counters do not
        /// take it.
        /// </summary>
        private object _lock = new object();

        int importID;
        /// <summary>
        /// The setter ignores 0, so once an ID is set it cannot be cleared back to 0 through it. It
        /// raises no change notification.
        /// </summary>
        public int ImportID

        {
            get { return importID; }
            set
            {
                if (value != 0)
                {
                    if (importID != value)
                    {
                        importID = value;
                    }
                }
            }
        }
        DateTime? importStartDate;
        /// <summary>
        /// This is the start of the whole run on the wall clock. CalculateTotalTimeSpent measures
        /// TotalTimeSpent from it, and while it is null TotalTimeSpent is not updated.
        /// </summary>
        public DateTime? ImportStartDate

        {
            get { return importStartDate; }
            set
            {
                importStartDate = value;

            }
        }

        DIMessage _extractionState = new DIMessage();
        /// <summary>
        /// This setter and most setters below raise PropertyChanged even when the value is
        /// unchanged, so assigning the same instance still refreshes bindings.
        /// </summary>
        public DIMessage ExtractionState

        {
            get { return _extractionState; }
            set
            {
                if (_extractionState != value)
                {
                    _extractionState = value;
                }
                OnPropertyChanged("ExtractionState");
            }
        }
        DIMessage _importState;
        public DIMessage ImportState

        {
            get { return _importState; }
            set
            {
                if (_importState != value)
                {
                    _importState = value;

                }
                OnPropertyChanged("ImportState");
            }
        }

        bool _endExtraction;
        /// <summary>
        /// Together with EndImport this tells StopImport whether anything is still running. Only
        /// when both are true does a stop skip stopping the timer and cancelling the token.
        /// </summary>
        public bool EndExtraction
        {
            get { return _endExtraction; }
            set
            {
                if (_endExtraction != value)
                {
                    _endExtraction = value;
                }
                OnPropertyChanged("EndExtraction");
            }
        }

        bool _endImport;
        public bool EndImport
        {
            get { return _endImport; }
            set
            {
                if (_endImport != value)
                {
                    _endImport = value;
                }
                OnPropertyChanged("EndImport");
            }
        }

        private string _docInProgress;
        public string DocInProgress
        {
            get { return _docInProgress; }
            set
            {
                if (_docInProgress != value)
                {
                    _docInProgress = value;
                }
                OnPropertyChanged("DocInProgress");
            }
        }

        private int _nbDocsTotal;
        /// <summary>
        /// The getter never reports fewer than extracted plus failed documents: with a stored total
        /// of 5, 4 extracted and 3 failed, it returns 7. The setter also feeds AngularNbDocsTotal,
        /// which picks the extraction gauge step.
        /// </summary>
        public int NbDocsTotal
        {
            get
            {
                int tempValue = _nbDocsTotal;
                if (tempValue < (this.NbDocsExtracted + this.NbDocsErrorExtraction))
                {
                    tempValue = (this.NbDocsExtracted + this.NbDocsErrorExtraction);
                }
                return tempValue;
            }
            set
            {
                if (_nbDocsTotal != value)
                {
                    _nbDocsTotal = value;
                    this.AngularNbDocsTotal = value;
                    OnPropertyChanged("NbDocsTotal");
                    OnPropertyChanged("NbDocsToExtract");
                }
            }
        }

        /// <summary>
        /// Remaining extractions are floored at 0. For example, a total of 100 with 60 extracted
        /// and 5 failed gives 35.
        /// </summary>
        public int NbDocsToExtract
        {
            get
            {
                int tempValue = NbDocsTotal - NbDocsExtracted - NbDocsErrorExtraction;
                if (tempValue < 0)
                {
                    tempValue = 0;
                }
                return tempValue;
            }
        }

        private int _nbDocsExtracted;
        /// <summary>
        /// The setter also notifies AngularNbDocsExtracted and NbDocsToExtract, because both are
        /// computed from this count and have no setter that could raise the event.
        /// </summary>
        public int NbDocsExtracted
        {
            get { return _nbDocsExtracted; }
            set
            {
                if (_nbDocsExtracted != value)
                {
                    _nbDocsExtracted = value;
                }
                OnPropertyChanged("NbDocsExtracted");
                OnPropertyChanged("AngularNbDocsExtracted");
                OnPropertyChanged("NbDocsToExtract");
            }
        }

        private int _nbDocsErrorExtraction;
        /// <summary>
        /// Each real change to the failure count lowers NbDocstoImportTotal by one. The decrement
        /// sits inside the change check, so assigning the same count again does not lower the
        /// total.
        /// </summary>
        public int NbDocsErrorExtraction
        {
            get { return _nbDocsErrorExtraction; }
            set
            {
                if (_nbDocsErrorExtraction != value)
                {
                    _nbDocsErrorExtraction = value;
                    this.NbDocstoImportTotal--;
                }
                OnPropertyChanged("NbDocsErrorExtraction");
                OnPropertyChanged("AngularNbDocsExtracted");
                OnPropertyChanged("NbDocsToExtract");
            }
        }

        /// <summary>
        /// Remaining imports are computed from the clamped import total minus imported and failed
        /// documents, and floored at 0.
        /// </summary>
        public int NbDocstoImport
        {
            get
            {
                int tempValue = NbDocstoImportTotal - NbDocsImported - NbDocsErrorImport;
                if (tempValue < 0)
                {
                    tempValue = 0;
                }
                return tempValue;
            }
        }

        private int _nbDocstoImportTotal;
        /// <summary>
        /// Like NbDocsTotal, this reads as at least imported plus failed. The setter forwards the
        /// value to AngularNbDocstoImportTotal, which sets the import gauge step.
        /// </summary>
        public int NbDocstoImportTotal
        {
            get
            {
                int tempValue = _nbDocstoImportTotal;

                if (tempValue < (this.NbDocsImported + this.NbDocsErrorImport))
                {
                    tempValue = (this.NbDocsImported + this.NbDocsErrorImport);
                }
                return tempValue;
            }
            set
            {
                if (_nbDocstoImportTotal != value)
                {
                    _nbDocstoImportTotal = value;
                    this.AngularNbDocstoImportTotal = value;
                    OnPropertyChanged("NbDocstoImportTotal");
                    OnPropertyChanged("NbDocstoImport");
                }
            }
        }

        private int _nbDocsImported;
        public int NbDocsImported
        {
            get { return _nbDocsImported; }
            set
            {
                // The lock makes concurrent assignments, together with their three notifications,
                // run one after another.
                lock (_lock)
                {
                    if (_nbDocsImported != value)
                    {
                        _nbDocsImported = value;
                    }
                    OnPropertyChanged("NbDocsImported");
                    OnPropertyChanged("AngularNbDocsImported");
                    OnPropertyChanged("NbDocstoImport");
                }
            }
        }

        private int _nbDocsErrorImport;
        public int NbDocsErrorImport
        {
            get { return _nbDocsErrorImport; }
            set
            {

                lock (_lock)
                {
                    if (_nbDocsErrorImport != value)
                    {
                        _nbDocsErrorImport = value;
                    }
                    OnPropertyChanged("NbDocsErrorImport");
                    OnPropertyChanged("AngularNbDocsImported");
                    OnPropertyChanged("NbDocstoImport");
                }

            }
        }

        public bool SkipExtraction { get; set; }
        CancellationTokenSource _tokenSource;
        /// <summary>
        /// This is the cancellation source shared by extraction and import. StopImport cancels it
        /// and StopTreatement reads it, so it must be assigned before workers call StopTreatement.
        /// </summary>
        public CancellationTokenSource TokenSource
        {
            get { return _tokenSource; }
            set { _tokenSource = value; }
        }

        public Task ImportTask;
        public Task ExtractionTask;

        CancellationTokenSource _serializerTokenSource;
        /// <summary>
        /// This is a separate source for SerializerTask. StopImport never cancels it; only Dispose
        /// releases it.
        /// </summary>
        public CancellationTokenSource SerializerTokenSource
        {
            get { return _serializerTokenSource; }
            set { _serializerTokenSource = value; }
        }

        public Task SerializerTask;

        bool _btnNewImportEnable = true;
        public bool BtnNewImportEnable
        {
            get { return _btnNewImportEnable; }
            set { _btnNewImportEnable = value; OnPropertyChanged("BtnNewImportEnable"); }
        }

        bool _btnStopImportEnable;
        /// <summary>
        /// The button texts start from resource strings. SuspendImport compares
        /// BtnStartImportTooltip with the suspend and continue tooltip resources to decide whether
        /// to swap them, so the tooltip also records the button's current mode.
        /// </summary>
        string _btnStartImportTooltip = Resource.DataImporterUI_ButtonStartTooltip;
        public string BtnStartImportTooltip
        {
            get { return _btnStartImportTooltip; }
            set { _btnStartImportTooltip = value; OnPropertyChanged("BtnStartImportTooltip"); }
        }
        string _btnStartImportContent = Resource.DataImporterUI_ButtonStartContent;
        public string BtnStartImportContent
        {
            get { return _btnStartImportContent; }
            set { _btnStartImportContent = value; OnPropertyChanged("BtnStartImportContent"); }
        }

        string _btnStopImportTooltip = Resource.DataImporterUI_ButtonStopTooltip;
        public string BtnStopImportTooltip
        {
            get { return _btnStopImportTooltip; }
            set { _btnStopImportTooltip = value; OnPropertyChanged("BtnStopImportTooltip"); }
        }
        string _btnStopImportContent = Resource.DataImporterUI_ButtonStopContent;
        public string BtnStopImportContent
        {
            get { return _btnStopImportContent; }
            set { _btnStopImportContent = value; OnPropertyChanged("BtnStopImportContent"); }
        }

        bool _btnStartImportEnable = true;
        public bool BtnStartImportEnable
        {
            get { return _btnStartImportEnable; }
            set { _btnStartImportEnable = value; OnPropertyChanged("BtnStartImportEnable"); }
        }
        public bool BtnStopImportEnable
        {
            get { return _btnStopImportEnable; }
            set { _btnStopImportEnable = value; OnPropertyChanged("BtnStopImportEnable"); }
        }

        Visibility _btnStartStopVisibilty;
        public Visibility BtnStartStopVisibilty
        {
            get { return _btnStartStopVisibilty; }
            set { _btnStartStopVisibilty = value; OnPropertyChanged("BtnStartStopVisibilty"); }
        }

        Visibility _labelTimeVisibility = Visibility.Hidden;
        public Visibility LabelTimeVisibility
        {
            get { return _labelTimeVisibility; }
            set { _labelTimeVisibility = value; OnPropertyChanged("LabelTimeVisibility"); }
        }
        bool _startImport;
        public bool StartImport
        {
            get { return _startImport; }
            set
            {
                if (_startImport != value)
                {

                    _startImport = value;
                }
                OnPropertyChanged("StartImport");
            }
        }

        bool _restartImport = true;
        public bool RestartImport
        {
            get { return _restartImport; }
            set { _restartImport = value; }
        }

        bool _suspendImport;
        /// <summary>
        /// The setter stores the flag first, so SuspendTreatement loops see the new value at once.
        /// If the start button is disabled, which StopImport arranges before clearing this flag,
        /// both statuses become Stopping unless they are already Ended. Otherwise, setting true
        /// stops the timer and turns a Suspend button into Continue, and marks in-progress statuses
        /// as Suspended; setting false does the reverse and restarts the timer.
        /// </summary>
        public bool SuspendImport

        {
            get { return _suspendImport; }
            set
            {
                _suspendImport = value;
                if (!this.BtnStartImportEnable)
                {
                    if (ExtractionState?.Message != Resource.DataImporterUI_Status_Ended)
                        ExtractionState = new DIMessage(DIEnum.ReportAction.None, Resource.DataImporterUI_Status_Stopping);
                    if (ImportState?.Message != Resource.DataImporterUI_Status_Ended)
                        ImportState = new DIMessage(DIEnum.ReportAction.None, Resource.DataImporterUI_Status_Stopping);
                }
                else if (_suspendImport)
                {
                    if (this.BtnStartImportTooltip == Resource.DataImporterUI_ButtonSuspendTooltip)
                    {
                        StopTimer();
                        this.BtnStartImportTooltip = Resource.DataImporterUI_ButtonContinueTooltip;
                        this.BtnStartImportContent = Resource.DataImporterUI_ButtonContinueContent;
                    }
                    if (ExtractionState?.Message == Resource.DataImporterUI_Status_InProgress)
                        ExtractionState = new DIMessage(DIEnum.ReportAction.None, Resource.DataImporterUI_Status_Suspended);
                    if (ImportState?.Message == Resource.DataImporterUI_Status_InProgress)
                        ImportState = new DIMessage(DIEnum.ReportAction.None, Resource.DataImporterUI_Status_Suspended);
                }
                else
                {

                    if (this.BtnStartImportTooltip == Resource.DataImporterUI_ButtonContinueTooltip)
                    {
                        StartTimer();
                        this.BtnStartImportTooltip = Resource.DataImporterUI_ButtonSuspendTooltip;
                        this.BtnStartImportContent = Resource.DataImporterUI_ButtonSuspendContent;
                    }
                    if (ExtractionState?.Message == Resource.DataImporterUI_Status_Suspended)
                        ExtractionState = new DIMessage(DIEnum.ReportAction.None, Resource.DataImporterUI_Status_InProgress);
                    if (ImportState?.Message == Resource.DataImporterUI_Status_Suspended)
                        ImportState = new DIMessage(DIEnum.ReportAction.None, Resource.DataImporterUI_Status_InProgress);
                }
            }
        }

        bool _stopImport;
        /// <summary>
        /// Setting true disables all three buttons, then clears SuspendImport so that any worker
        /// waiting in SuspendTreatement wakes up and can reach StopTreatement. BtnStartImportEnable
        /// is set false before that, so the suspend setter shows Stopping instead of resuming. The
        /// timer is stopped and the token cancelled only while extraction or import is unfinished.
        /// Setting false only stores the flag.
        /// </summary>
        public bool StopImport

        {
            get { return _stopImport; }
            set
            {
                _stopImport = value;
                if (_stopImport)
                {
                    this.BtnNewImportEnable = false;
                    this.BtnStartImportEnable = false;
                    this.BtnStopImportEnable = false;
                    this.SuspendImport = false;
                    if (!(this.EndExtraction && this.EndImport))
                    {
                        this.StopTimer();

                        if (this.TokenSource != null)
                        {
                            this.TokenSource.Cancel();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// This is a scratch value shared by both gauge-step setters. It holds one tenth of the
        /// latest total.
        /// </summary>
        double _tempStep = 0;

        #region Timer
        TimeSpan _extractTimeLeft;
        TimeSpan _importTimeLeft;
        TimeSpan _timeSpent;
        TimeSpan _totalTimeSpent;
        /// <summary>
        /// The remaining-time strings use TimeSpan's default format. The setter parses the string,
        /// so only text that TimeSpan.Parse accepts may be assigned.
        /// </summary>
        public string ExtractTimeLeft
        {
            get { return _extractTimeLeft.ToString(); }
            set
            {
                if (TimeSpan.Parse(value) < TimeSpan.Zero)
                {
                    _extractTimeLeft = TimeSpan.Zero;
                }
                _extractTimeLeft = TimeSpan.Parse(value);
                OnPropertyChanged("ExtractTimeLeft");
            }
        }

        public string ImportTimeLeft
        {
            get { return _importTimeLeft.ToString(); }
            set
            {
                if (TimeSpan.Parse(value) < TimeSpan.Zero)
                {
                    _importTimeLeft = TimeSpan.Zero;
                }
                _importTimeLeft = TimeSpan.Parse(value);
                OnPropertyChanged("ImportTimeLeft");
            }
        }
        /// <summary>
        /// Elapsed run time is counted by timer_Tick at one second per tick, so it does not advance
        /// while the timer is stopped during a suspension. Its setter raises no notification.
        /// </summary>
        public string TimeSpent
        {
            get { return _timeSpent.ToString(); }
            set
            {
                _timeSpent = TimeSpan.Parse(value);
            }
        }
        /// <summary>
        /// This is wall-clock time since ImportStartDate in dd.hh:mm:ss form. It is recomputed from
        /// the start date rather than accumulated, so unlike TimeSpent it includes suspended
        /// periods.
        /// </summary>
        public string TotalTimeSpent
        {
            get { return _totalTimeSpent.ToString(); }
            set
            {
                _totalTimeSpent = TimeSpan.Parse(value);
                OnPropertyChanged("TotalTimeSpent");
            }
        }
        #endregion

        /// <summary>
        /// Container to indicate, for each wrapped boolean, whether it has
        /// been disposed.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Container for a wrapped SafeHandle-derived object.
        /// </summary>
        private SafeHandle handle = new SafeFileHandle(IntPtr.Zero, true);

        /// <summary>
        /// This is the gauge tick spacing. It starts at DIConst.LabelsStep and is replaced whenever
        /// AngularNbDocsTotal changes; ImportStep below is replaced the same way by
        /// AngularNbDocstoImportTotal.
        /// </summary>
        int _extractionStep = DIConst.LabelsStep;
        public int ExtractionStep
        {
            get { return _extractionStep; }
            set
            {
                _extractionStep = value;
                OnPropertyChanged("ExtractionStep");

            }
        }
        int _importStep = DIConst.LabelsStep;
        public int ImportStep
        {
            get { return _importStep; }
            set
            {
                _importStep = value;
                OnPropertyChanged("ImportStep");
            }
        }

        /// <summary>
        /// The field starts at 1 and is forced back to 1 for totals of zero or less, so the gauge
        /// maximum is never 0.
        /// </summary>
        int _angularNbDocsTotal = 1;

        /// <summary>
        /// Failures count as processed here, so the gauge can reach its maximum even when some
        /// documents fail.
        /// </summary>
        public int AngularNbDocsExtracted
        {
            get { return this.NbDocsExtracted + this.NbDocsErrorExtraction; }
        }

        public int AngularNbDocsImported
        {
            get { return this.NbDocsImported + this.NbDocsErrorImport; }
        }

        /// <summary>
        /// The setter aims at about ten ticks: it takes a tenth of the total and rounds it to its
        /// leading power of ten. For a total of 250 the tenth is 25, which lies in [10,100), so the
        /// step is Math.Round(2.5) * 10. Math.Round rounds halves to even, which gives 2 * 10 = 20.
        /// A total of 4000 gives a step of 400, and totals up to 10 use a step of 1.
        /// </summary>
        public int AngularNbDocsTotal
        {
            get
            {
                int value = _angularNbDocsTotal;
                if (_angularNbDocsTotal < (this.NbDocsErrorExtraction + this.NbDocsExtracted))
                {
                    value = this.NbDocsErrorExtraction + this.NbDocsExtracted;
                }
                return value;
            }
            set
            {
                if (_angularNbDocsTotal != value)
                {
                    if (value <= 0)
                    {
                        _angularNbDocsTotal = 1;
                        ExtractionStep = 1;
                    }
                    else
                    {
                        if (value > 10)
                        {
                            _tempStep = value / 10.0;

                            if (_tempStep < 10)
                            {
                                ExtractionStep = (int)Math.Round(_tempStep / 1.0, 0);
                            }
                            else if (_tempStep < 100)
                            {
                                ExtractionStep = (int)Math.Round(_tempStep / 10.0, 0) * 10;
                            }
                            else if (_tempStep >= 100 && _tempStep < 1000)
                            {
                                ExtractionStep = (int)Math.Round(_tempStep / 100.0, 0) * 100;
                            }
                            else if (_tempStep >= 1000)
                            {
                                ExtractionStep = (int)Math.Round(_tempStep / 1000.0, 0) * 1000;
                            }
                        }
                        else
                        {
                            ExtractionStep = 1;
                        }
                        _angularNbDocsTotal = value;
                    }
                    OnPropertyChanged("AngularNbDocsTotal");
                    OnPropertyChanged("ExtractionStep");
                }
            }
        }

        int _angularnbDocstoImportTotal = 1;
        /// <summary>
        /// This applies the same step rule as AngularNbDocsTotal, but to ImportStep. The change
        /// check compares against the clamped getter rather than the raw field, so a value equal to
        /// the current imported-plus-failed count counts as unchanged.
        /// </summary>
        public int AngularNbDocstoImportTotal
        {
            get
            {
                int value = _angularnbDocstoImportTotal;

                if (value < (this.NbDocsImported + this.NbDocsErrorImport))
                {
                    value = (this.NbDocsImported + this.NbDocsErrorImport);
                }
                return value;
            }
            set
            {
                if (AngularNbDocstoImportTotal != value)
                {
                    if (value <= 0)
                    {
                        _angularnbDocstoImportTotal = 1;
                        ImportStep = 1;
                    }
                    else
                    {
                        if (value > 10)
                        {
                            _tempStep = value / 10.0;

                            if (_tempStep < 10)
                            {
                                ImportStep = (int)Math.Round(_tempStep / 1.0, 0);
                            }
                            else if (_tempStep < 100)
                            {
                                ImportStep = (int)Math.Round(_tempStep / 10.0, 0) * 10;
                            }
                            else if (_tempStep >= 100 && _tempStep < 1000)
                            {
                                ImportStep = (int)Math.Round(_tempStep / 100.0, 0) * 100;
                            }
                            else if (_tempStep >= 1000)
                            {
                                ImportStep = (int)Math.Round(_tempStep / 1000.0, 0) * 1000;
                            }
                        }
                        else
                        {
                            ImportStep = 1;
                        }
                        _angularnbDocstoImportTotal = value;
                    }
                    OnPropertyChanged("AngularNbDocstoImportTotal");
                    OnPropertyChanged("ImportStep");
                }
            }
        }
        #endregion

        /// <summary>
        /// The timer ticks once a second and raises Elapsed on a thread-pool thread, so timer_Tick
        /// runs off the UI thread. The handler is removed before it is added, so it is attached
        /// once. The timer is not started here; StartTimer starts it.
        /// </summary>
        public DashboardViewModel()
        {
            Timer = new System.Timers.Timer();
            Timer.Interval = 1000;
            Timer.Elapsed -= timer_Tick;
            Timer.Elapsed += timer_Tick;
        }

        /// <summary>
        /// Format de la date pour l'affichage du timer.
        /// </summary>
        private const string TimeFormat = @"dd\.hh\:mm\:ss";



        /// <summary>
        /// Ajoute un nouveau message afficher dans la liste de log.
        /// </summary>
        /// <param name="dIMessage">Message à ajouter.</param>
        public void AddDIMessage(DIMessage dIMessage)
        {
            try
            {
                // Messages that contain the text of the OperationCanceledException thrown by
                // StopTreatement are dropped, so cancellations never reach either list.
                if (dIMessage.Message.Contains(Resource.DataImporter_OperationCanceledException))
                {
                    return;
                }

                // In an interactive session the lists are changed through the application
                // dispatcher, because collections bound to WPF controls must be changed on their
                // own thread. Invoke blocks the caller until the add is done. Otherwise the lists
                // are changed directly on the calling thread.
                if (Environment.UserInteractive)
                {
                    Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        // Only Extraction and Import messages are stored; any other ReportAction,
                        // such as None, is discarded.
                        if (dIMessage.ReportAction == DIEnum.ReportAction.Extraction)
                        {
                            this.DIExtractionMessages.Add(dIMessage);
                            // Removing the oldest entry after each add keeps at most MaxDIMessages
                            // entries. With a cap of 500, the 501st add removes the first message.
                            if (DIExtractionMessages.Count > DIConfig.DIConfigInstance.MaxDIMessages)
                            {
                                DIExtractionMessages.RemoveAt(0);
                            }
                        }
                        else
                        if (dIMessage.ReportAction == DIEnum.ReportAction.Import)
                        {

                            this.DIImportMessages.Add(dIMessage);
                            if (DIImportMessages.Count > DIConfig.DIConfigInstance.MaxDIMessages)
                            {
                                DIImportMessages.RemoveAt(0);
                            }
                        }
                    }));
                }
                else
                {
                    if (dIMessage.ReportAction == DIEnum.ReportAction.Extraction)
                    {
                        this.DIExtractionMessages.Add(dIMessage);
                        if (DIExtractionMessages.Count > DIConfig.DIConfigInstance.MaxDIMessages)
                        {
                            DIExtractionMessages.RemoveAt(0);
                        }
                    }
                    else
                    if (dIMessage.ReportAction == DIEnum.ReportAction.Import)
                    {

                        this.DIImportMessages.Add(dIMessage);
                        if (DIImportMessages.Count > DIConfig.DIConfigInstance.MaxDIMessages)
                        {
                            DIImportMessages.RemoveAt(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, including a null Message, are logged and swallowed, so the calling
                // worker carries on.
                LogManager.Error("Exception when adding DIMessage", typeof(DashboardViewModel), ex);
            }

        }

        /// <summary>
        /// Suspend l'extration ou l'import pendant cette methode (tant que Suspend = true)
        /// A appeler dans la methode extraction et la methode import à des point d'arrêt pour permettre de suspendre l'action
        /// </summary>
        public void SuspendTreatement()
        {
            // This blocks the calling worker thread, polling once a second, until SuspendImport is
            // false. StopImport clears the flag, so a stop also releases suspended workers.
            while (this.SuspendImport)
            {
                Thread.Sleep(1000);
            }
        }

        public void StopTreatement()
        {
            // Action à effectuer lors du stop d'extraction
            if (this.TokenSource.IsCancellationRequested)
            {
                // AddDIMessage filters out this exception's message text. TokenSource must not be
                // null when this runs.
                throw new OperationCanceledException(Resource.DataImporter_OperationCanceledException, this.TokenSource.Token);
            }
        }


        /// <summary>
        /// Runs on each tick while the timer is on. Time left is elapsed time divided by documents
        /// handled (failures included), times documents still to handle. With TimeSpent at 00:01:40
        /// and 20 of 100 handled, that is 100 / 20 * 80 = 400 s, shown as 00:06:40.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                CalculateTotalTimeSpent();
                // Total time is refreshed before this check, so it keeps running before any total
                // is known. TimeSpent does not advance while both totals are 0.
                if (NbDocsTotal == 0 && NbDocstoImportTotal == 0)
                {
                    return;
                }
                //Temps écoulé
                TimeSpan ts = TimeSpan.Parse(TimeSpent);
                ts = ts.Add(TimeSpan.FromSeconds(1));
                this.TimeSpent = ts.ToString();

                //Temps restant
                double extractSecondsLeft = 0.0;
                double importSecondsLeft = 0.0;

                // Requiring at least one handled document first keeps the division below from
                // dividing by zero.
                if ((NbDocsExtracted > 0 || NbDocsErrorExtraction > 0))
                {
                    if (NbDocsExtracted < NbDocsTotal && AngularNbDocsExtracted < NbDocsTotal)
                    {

                        if (AngularNbDocsExtracted < NbDocsTotal)
                        {
                            ts = TimeSpan.Parse(TimeSpent);
                            extractSecondsLeft = ts.TotalSeconds / AngularNbDocsExtracted * (NbDocsTotal - AngularNbDocsExtracted);
                            extractSecondsLeft = Math.Round(extractSecondsLeft);
                        }
                    }
                }

                if ((NbDocsImported > 0 || NbDocsErrorImport > 0))
                {
                    if (NbDocsImported < NbDocstoImportTotal && AngularNbDocsImported < NbDocstoImportTotal)
                    {

                        if (AngularNbDocsImported < NbDocstoImportTotal)
                        {
                            ts = TimeSpan.Parse(TimeSpent);
                            importSecondsLeft = ts.TotalSeconds / (AngularNbDocsImported) * (NbDocstoImportTotal - (AngularNbDocsImported));
                            importSecondsLeft = Math.Round(importSecondsLeft);
                        }
                    }
                }
                // A phase that has not started, or one that is complete, reports 00:00:00.
                ts = TimeSpan.FromSeconds(extractSecondsLeft);
                ExtractTimeLeft = ts.ToString();
                ts = TimeSpan.FromSeconds(importSecondsLeft);
                ImportTimeLeft = ts.ToString();
            }
            catch (Exception ex)
            {
                // Any failure, such as a parse error, resets both estimates to zero rather than
                // leaving old values.
                LogManager.Error("", typeof(DashboardViewModel), ex);
                ExtractTimeLeft = TimeSpan.Zero.ToString();
                ImportTimeLeft = TimeSpan.Zero.ToString();
            }

        }

        private void CalculateTotalTimeSpent()
        {
            if (ImportStartDate.HasValue)
            {
                TotalTimeSpent = DateTime.Now.Subtract(ImportStartDate.Value).ToString(DashboardViewModel.TimeFormat);
            }
        }

        /// <summary>
        /// In an interactive session the call goes through the application dispatcher and waits for
        /// it to finish. Otherwise the timer is stopped on the calling thread.
        /// </summary>
        public void StopTimer()
        {
            if (Environment.UserInteractive)
            {
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    Timer.Stop();
                }));
            }
            else
            {
                Timer.Stop();
            }
        }

        /// <summary>
        /// This follows the same dispatcher rule as StopTimer.
        /// </summary>
        public void StartTimer()
        {
            if (Environment.UserInteractive)
            {
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    Timer.Start();
                }));
            }
            else
            {
                Timer.Start();
            }
        }


        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers run synchronously on whichever thread set the property.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Disposes every message in both lists, stops and disposes the timer, disposes both token
        /// sources and both states, then releases the handle through Dispose(true). The lists
        /// themselves are not cleared, so they still hold the disposed messages.
        /// </summary>
        public void Dispose()
        {
            // On Dispose la collection de messages
            foreach (var dimessage in DIExtractionMessages)
            {
                if (dimessage != null)
                {
                    dimessage.Dispose();
                }

            }
            foreach (var dimessage in DIImportMessages)
            {
                if (dimessage != null)
                {
                    dimessage.Dispose();
                }

            }
            Timer?.Stop();
            Timer?.Dispose();
            TokenSource?.Dispose();
            SerializerTokenSource?.Dispose();
            ImportState?.Dispose();
            ExtractionState?.Dispose();
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
            // Call the garbage collector to trigger the collection
            GC.Collect();
        }


        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the 
        // runtime from inside the finalizer and you should not reference 
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // freeing of resources.
            if (disposed)
                return;

            // Only the explicit path releases the handle. The disposed flag keeps later calls from
            // releasing it again.
            if (disposing)

                // Free any other managed objects here.
                //
                handle.Dispose();

            // Free any unmanaged objects here.
            //
            disposed = true;
        }

        #endregion
        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone shares the timer, tasks, token sources, lock, handle, states and
        /// PropertyChanged subscribers with the original. Only the two message lists are rebuilt
        /// with cloned messages. The shared timer still calls timer_Tick on the original, so the
        /// clone's times do not advance.
        /// </summary>
        public object Clone()
        {
            DashboardViewModel dashboardViewModel = base.MemberwiseClone() as DashboardViewModel;
            dashboardViewModel.DIExtractionMessages = new ObservableCollection<DIMessage>();
            foreach (DIMessage dimessage in DIExtractionMessages)
            {
                dashboardViewModel.DIExtractionMessages.Add(dimessage.Clone() as DIMessage);
            }
            dashboardViewModel.DIImportMessages = new ObservableCollection<DIMessage>();
            foreach (DIMessage dimessage in DIImportMessages)
            {
                // Null import messages are skipped rather than cloned.
                if (dimessage != null)
                {
                    dashboardViewModel.DIImportMessages.Add(dimessage.Clone() as DIMessage);
                }
            }
            return dashboardViewModel;
        }

        #endregion
    }
}
