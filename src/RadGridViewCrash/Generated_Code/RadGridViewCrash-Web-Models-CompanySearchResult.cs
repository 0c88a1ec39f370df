/*
 * Holds one company search row as an entity on the client, tracked by the domain context in its
 * entity set. Each data member lives in a private field behind a property. Each setter except
 * CompanyID's skips unchanged values, then raises a changing notice, validates, stores and raises
 * a changed notice, in that order. That order lets the base Entity see the old value before the
 * edit and lets bindings see the new one after it. CompanyID is the key: its setter only
 * validates, stores and raises a plain property change. GetIdentity returns the CompanyID value,
 * so the container can match instances by it.
 */
namespace RadGridViewCrash.Web.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;


    /// <summary>
    /// The generated CompanySearchResult entity
    /// class, representing the 'CompanySearchResult' DataContract.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/RadGridViewCrash.Web.Models")]
    public sealed class CompanySearchResult : Entity
    {
        private string _address;
        
        private int _childCompanies;
        
        /// <summary>
        /// The array is held by reference. Assigning an equal copy counts as a change, while
        /// editing its elements in place raises no notice at all.
        /// </summary>
        private int[] _childCompanyIDs;
        
        private string _city;
        
        private int _companyID;
        
        private string _companyName;
        
        private string _country;
        
        /// <summary>
        /// Null means no parent id. Null and 0 compare as different values, so moving between them
        /// is a real change.
        /// </summary>
        private System.Nullable<int> _parentCompanyID;
        
        private string _zipCode;
        
        /// <summary>
        /// Initializes a new instance of the CompanySearchResult class.
        /// </summary>
        public CompanySearchResult()
        {
        }
        
        /// <summary>
        /// Gets or sets the 'Address' value.
        /// </summary>
        [DataMember()]
        public string Address
        {
            get
            {
                return this._address;
            }
            set
            {
                // String inequality compares text, so setting equal text held in another instance
                // does nothing. Null to "" does count as a change.
                if ((this._address != value))
                {
                    // Raised while the old value is still in the field. If ValidateProperty then
                    // throws, the field keeps its old value even though the changing notice
                    // already went out.
                    this.RaiseDataMemberChanging("Address");
                    this.ValidateProperty("Address", value);
                    this._address = value;
                    this.RaiseDataMemberChanged("Address");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ChildCompanies' value.
        /// </summary>
        [DataMember()]
        public int ChildCompanies
        {
            get
            {
                return this._childCompanies;
            }
            set
            {
                // Plain int comparison: setting 3 when the field holds 3 raises nothing and skips
                // validation.
                if ((this._childCompanies != value))
                {
                    this.RaiseDataMemberChanging("ChildCompanies");
                    this.ValidateProperty("ChildCompanies", value);
                    this._childCompanies = value;
                    this.RaiseDataMemberChanged("ChildCompanies");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ChildCompanyIDs' value.
        /// </summary>
        [DataMember()]
        public int[] ChildCompanyIDs
        {
            get
            {
                return this._childCompanyIDs;
            }
            set
            {
                // Reference comparison, not element comparison: a new array {1,2} replacing
                // another {1,2} still runs the full notify and validate sequence.
                if ((this._childCompanyIDs != value))
                {
                    this.RaiseDataMemberChanging("ChildCompanyIDs");
                    this.ValidateProperty("ChildCompanyIDs", value);
                    this._childCompanyIDs = value;
                    this.RaiseDataMemberChanged("ChildCompanyIDs");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'City' value.
        /// </summary>
        [DataMember()]
        public string City
        {
            get
            {
                return this._city;
            }
            set
            {
                if ((this._city != value))
                {
                    this.RaiseDataMemberChanging("City");
                    this.ValidateProperty("City", value);
                    this._city = value;
                    this.RaiseDataMemberChanged("City");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'CompanyID' value.
        /// </summary>
        [EditableAttribute(false, AllowInitialValue=true)]
        [Key()]
        [DataMember()]
        [RoundtripOriginal()]
        public int CompanyID
        {
            get
            {
                return this._companyID;
            }
            set
            {
                // Unlike the other setters, this one raises no data-member changing or changed
                // pair, only a property change. Setting the key therefore bypasses the hooks the
                // other members use to report edits.
                if ((this._companyID != value))
                {
                    // Validation still runs before the store. The attributes above mark the key as
                    // editable only for its initial value and send its original value back with
                    // changes.
                    this.ValidateProperty("CompanyID", value);
                    this._companyID = value;
                    this.RaisePropertyChanged("CompanyID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'CompanyName' value.
        /// </summary>
        [DataMember()]
        public string CompanyName
        {
            get
            {
                return this._companyName;
            }
            set
            {
                if ((this._companyName != value))
                {
                    this.RaiseDataMemberChanging("CompanyName");
                    this.ValidateProperty("CompanyName", value);
                    this._companyName = value;
                    this.RaiseDataMemberChanged("CompanyName");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Country' value.
        /// </summary>
        [DataMember()]
        public string Country
        {
            get
            {
                return this._country;
            }
            set
            {
                if ((this._country != value))
                {
                    this.RaiseDataMemberChanging("Country");
                    this.ValidateProperty("Country", value);
                    this._country = value;
                    this.RaiseDataMemberChanged("Country");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ParentCompanyID' value.
        /// </summary>
        [DataMember()]
        public System.Nullable<int> ParentCompanyID
        {
            get
            {
                return this._parentCompanyID;
            }
            set
            {
                // Lifted nullable comparison: 5 against null is unequal, null against null is
                // equal. Clearing an already empty parent id therefore does nothing.
                if ((this._parentCompanyID != value))
                {
                    this.RaiseDataMemberChanging("ParentCompanyID");
                    this.ValidateProperty("ParentCompanyID", value);
                    this._parentCompanyID = value;
                    this.RaiseDataMemberChanged("ParentCompanyID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ZipCode' value.
        /// </summary>
        [DataMember()]
        public string ZipCode
        {
            get
            {
                return this._zipCode;
            }
            set
            {
                if ((this._zipCode != value))
                {
                    this.RaiseDataMemberChanging("ZipCode");
                    this.ValidateProperty("ZipCode", value);
                    this._zipCode = value;
                    this.RaiseDataMemberChanged("ZipCode");
                }
            }
        }
        
        /// <summary>
        /// Computes a value from the key fields that uniquely identifies this entity instance.
        /// </summary>
        /// <returns>An object instance that uniquely identifies this entity instance.</returns>
        public override object GetIdentity()
        {
            // Boxes the int key. For example, CompanyID 42 yields identity 42, so two rows loaded
            // with CompanyID 42 resolve to the same entity in the set.
            return this._companyID;
        }
    }
}
