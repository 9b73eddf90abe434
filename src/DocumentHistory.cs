using GalaSoft.MvvmLight;
using System;
using System.Windows;
namespace DICommon
{
    /// <summary>
    /// Bindable history row for one imported document. Clone is shallow: each field is copied as it
    /// is.
    /// </summary>
    public class DocumentHistory : ViewModelBase, ICloneable
    {
        /// <summary>
        /// Id SQLite de l'item
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id du source dans la base de donnees
        /// </summary>
        public string IdSource { get; set; }

        string idPortal;
        
        public string IdPortal
        {
            get
            {
                return this.idPortal;
            }
            set
            {
                this.idPortal = value;

                base.RaisePropertyChanged(() => this.IdPortal);
            }
        }

        string _uRLPreviewPortal;

        public string URLPreviewPortal
        {
            get
            {
                return this._uRLPreviewPortal;
            }
            set
            {
                this._uRLPreviewPortal = value;

                base.RaisePropertyChanged(() => this.URLPreviewPortal);
            }
        }

        /// <summary>
        /// Nom du document
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Chemin du document
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Statut d'import du document
        /// </summary>
        string importStatus;

        /// <summary>
        /// Statut d'import du document
        /// </summary>
        public string ImportStatus
        {
            get
            {
                return this.importStatus;
            }
            set
            {
                // Raises nothing when the same status is set again.
                if (this.importStatus != value)
                {
                    this.importStatus = value;

                    base.RaisePropertyChanged(() => this.ImportStatus);
                    // CheckboxVisibility has no setter and is derived from ImportStatus, so its
                    // binding refreshes only through this notification.
                    base.RaisePropertyChanged(() => this.CheckboxVisibility);
                }
            }
        }

        /// <summary>
        /// Date de l'import
        /// </summary>
        public string ImportDate { get; set; }

        /// <summary>
        /// Metadata du document
        /// </summary>
        public string DocumentMetadata { get; set; }

        /// <summary>
        /// Metadata du document
        /// </summary>
        public string DocumentMetadataSummary { get; set; }

        /// <summary>
        /// Erreurs intervenues lors de la recuperation des parties du document
        /// </summary>
        string documentErrors;

        /// <summary>
        /// Erreurs intervenues lors de la recuperation des parties du document
        /// </summary>
        public string DocumentErrors
        {
            get
            {
                return this.documentErrors;
            }
            set
            {
                this.documentErrors = value;

                base.RaisePropertyChanged(() => this.DocumentErrors);
            }
        }

        public string TooltipDocumentError { get; set; }

        /// <summary>
        /// Numero de version du document
        /// </summary>
        public int? VersionNumber { get; set; }

        /// <summary>
        /// Nombre de versions du document
        /// </summary>
        public int? NbVersions { get; set; }

        /// <summary>
        /// Indique si le document a été selectionné pour une nouvelle extraction
        /// </summary>
        bool isItemChecked;

        /// <summary>
        /// Indique si le document a été selectionné pour une nouvelle extraction
        /// </summary>
        public bool IsItemChecked
        {
            get
            {
                return this.isItemChecked;
            }
            set
            {
                this.isItemChecked = value;

                base.RaisePropertyChanged(() => this.IsItemChecked);
            }
        }

        public Visibility CheckboxVisibility
        {
            get
            {
                Visibility result = Visibility.Collapsed;

                // ImportStatus holds the enum's integer as text, so only its exact decimal form
                // matches; a leading zero or space does not.
                if (this.ImportStatus == Convert.ToString((int)DIConstants.ImportStatus.ERROR))
                {
                    //  Ce n'est pas les documents en erreur d'impossibilité de copie
                    if (!(this.DocumentErrors ?? string.Empty).StartsWith(Resources.Resource.DataImporter_ErrorWhileExtraction))
                    {
                        result = Visibility.Visible;
                    }
                }

                return result;
            }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Unbound snapshot of six fields; later changes to the source document are not reflected here.
    /// </summary>
    public class DocumentHistoryLight
    {
        /// <summary>
        /// doc must not be null.
        /// </summary>
        public DocumentHistoryLight(DocumentHistory doc) 
        {
            this.Id = doc.Id;
            this.IdSource = doc.IdSource;
            this.IdPortal = doc.IdPortal;
            this.Name = doc.Name;
            this.ImportStatus = doc.ImportStatus;            
            this.ImportDate = doc.ImportDate;
        }
        /// <summary>
        /// Id SQLite de l'item
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id du source dans la base de donnees
        /// </summary>
        public string IdSource { get; set; }

        public string IdPortal {get; set; }
        /// <summary>
        /// Nom du document
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Statut d'import du document
        /// </summary>
        public string ImportStatus { get; set; }

        public string ImportStatusName
        {
            get 
            {
                string name = string.Empty;

                int importStatus = 0;

                // Null or non-numeric text leaves importStatus at 0, so it reads as the status
                // whose value is 0, if there is one.
                int.TryParse(this.ImportStatus, out importStatus);

                if (importStatus == (int)DIConstants.ImportStatus.IN_PROGRESS)
                {
                    name = "In Progress";
                }
                else if (importStatus == (int)DIConstants.ImportStatus.SUCCESS)
                {
                    name = "Success";
                }
                else if (importStatus == (int)DIConstants.ImportStatus.ERROR)
                {
                    name = "Error";
                }
                else if (importStatus == (int)DIConstants.ImportStatus.WAITING_FOR_REEXTRACTION)
                {
                    name = "Waiting For ReExtraction";
                }
                else if (importStatus == (int)DIConstants.ImportStatus.WAITING_FOR_IMPORT)
                {
                    name = "Waiting For Import";
                }
                    // Values that match no listed status give an empty name.
                    return name;
            }
        }
        public string ImportDate { get; set; }
        
    }
}
