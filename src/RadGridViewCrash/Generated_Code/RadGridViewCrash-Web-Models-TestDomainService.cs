namespace RadGridViewCrash.Web.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.ServiceModel.Web;
    using System.Windows;
    using System.Windows.Controls;


    /// <summary>
    /// The 'TestDomainContext' DomainContext wrapper class for the 'TestDomainService' service.  Contains
    /// client methods that wrap Application Data Service (ADS) operations on entity types exposed by the service.  
    /// Wrapper methods include:  <list type="bullet"><item> <term>Query methods</term>
    /// <description>for each query method defined on the service. Each wrapper method
    /// returns an EntityQuery&lt;TEntity&gt; that will load the result set when
    /// the Load methods is called.</description></item>  <item> <term>Change-set management
    /// methods</term>  <description>inherited from the System.ServiceModel.DomainServices.Client.DomainContext
    /// base type:  EntityContainer.RejectChanges, DomainContext.HasChanges,
    /// DomainContext.SubmitChages, DomainContext.EntityContainer.GetChanges.</description></item>
    /// </list>  <para> For more information about what this generated client code does, see:  http://go.microsoft.com/fwlink/?LinkID=165551.</para>
    /// </summary>
    public sealed class TestDomainContext : DomainContext
    {
        /// <summary>
        /// Initializes a new instance of the TestDomainContext class.
        /// </summary>
        public TestDomainContext() : 
                this((new WebDomainClient<TestDomainContext.ITestDomainServiceContract>(new System.Uri("RadGridViewCrash-Web-Models-TestDomainService.svc", System.UriKind.Relative))))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the TestDomainContext class.
        /// </summary>
        /// <param name="serviceUri">Uri instance that represents the address where the service is deployed.</param>
        public TestDomainContext(System.Uri serviceUri) : 
                this((new WebDomainClient<TestDomainContext.ITestDomainServiceContract>(serviceUri)))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the TestDomainContext class with a DomainClient instance.
        /// </summary>
        /// <param name="domainClient">An instance of a DomainClient, which is service-specific and provided by the framework, implementing the client channel to a specific DomainService.</param>
        public TestDomainContext(DomainClient domainClient) : 
                base(domainClient)
        {
        }
        
        /// <summary>
        /// Gets the set of CompanySearchResult entity instances that have been loaded into this DomainContext.
        /// </summary>
        public EntitySet<CompanySearchResult> CompanySearchResults
        {
            get
            {
                // Throws for an entity type the container did not create;
                // TestDomainContextEntityContainer creates only CompanySearchResult.
                return base.EntityContainer.GetEntitySet<CompanySearchResult>();
            }
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery`1"/> that retrieves the set of <see cref="CompanySearchResult">CompanySearchResults</see> entities
        /// using the GetEntity_CompanySearchResult operation.
        /// </summary>
        /// <returns>A new <see cref="EntityQuery`1"/> instance that can be loaded.</returns>
        /// <remarks>
        /// To execute the query, call the Load method from either the <see cref="EntityQuery`1"/>
        /// or from the <see cref="DomainContext"/> that declared this method.  <para>The set of returned entities is tracked
        /// by the parent DomainContext instance.  Pass a value of the MergeOption enumeration to the optional 'mergeOption'
        /// parameter of the Load method to change how returned entities will be merged into the container.</para> 
        /// </remarks>
        public EntityQuery<CompanySearchResult> GetEntity_CompanySearchResultQuery()
        {
            // Checks the method's parameters against their validation attributes; this query has
            // none, so no values are passed.
            this.ValidateMethod("GetEntity_CompanySearchResultQuery", null);
            // The name must match the service operation and the contract's Begin/End pair. false
            // marks the query as free of side effects; true lets it be composed further before
            // loading.
            return base.CreateQuery<CompanySearchResult>("GetEntity_CompanySearchResult", null, false, true);
        }
        
        protected override EntityContainer CreateEntityContainer()
        {
            // Gives the base context the entity sets of this service.
            return new TestDomainContextEntityContainer();
        }
        
        /// <summary>
        /// Interface defining the operations available on the TestDomainService service.
        /// </summary>
        [ServiceContractAttribute()]
        public interface ITestDomainServiceContract
        {
            /// <summary>
            /// Contract method implementing the asynchronous invoke operation for the TestDomainService.GetEntity_CompanySearchResult service operation.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/TestDomainService/GetEntity_CompanySearchResult", ReplyAction="http://tempuri.org/TestDomainService/GetEntity_CompanySearchResultResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/TestDomainService/GetEntity_CompanySearchResultDomainServiceFault" +
                    "", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGetAttribute()]
            System.IAsyncResult BeginGetEntity_CompanySearchResult(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous invoke operation for the TestDomainService.GetEntity_CompanySearchResult service operation.
            /// </summary>
            QueryResult<CompanySearchResult> EndGetEntity_CompanySearchResult(System.IAsyncResult result);
            
            /// <summary>
            /// Contract method implementing the asynchronous submit operation for the TestDomainService operation.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/TestDomainService/SubmitChanges", ReplyAction="http://tempuri.org/TestDomainService/SubmitChangesResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/TestDomainService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(System.Collections.Generic.IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous submit operation for the TestDomainService service operation.
            /// </summary>
            System.Collections.Generic.IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        
        /// <summary>
        /// Container for all entity sets exposed by the 'TestDomainService' service.
        /// </summary>
        internal sealed class TestDomainContextEntityContainer : EntityContainer
        {
            /// <summary>
            /// Initializes a new instance of the TestDomainContextEntityContainer class.
            /// </summary>
            public TestDomainContextEntityContainer()
            {
                // None: the set is read-only on the client, so loaded companies cannot be edited,
                // added or removed.
                this.CreateEntitySet<CompanySearchResult>(EntitySetOperations.None);
            }
        }
    }
}
