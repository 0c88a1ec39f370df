using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Browser;
using RadGridViewCrash.Web.Models;


// Implementation of the <see cref="TestDomainContext"/> DomainContext.
namespace RadGridViewCrash.Web.Models
{
    /// <summary>
    /// Context used to communicate with the 'TestDomainService' DomainService.
    /// </summary>
    public sealed class TestDomainContext : DomainContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestDomainContext"/> class using the default service URI.
        /// Use caution when using this constructor in Silverlight applications as relative URIs are not supported.
        /// </summary>
        public TestDomainContext() : 
                this(new WebDomainClient<ITestDomainServiceContract>(new Uri("RadGridViewCrash-Web-Models-TestDomainService.svc", System.UriKind.Relative)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestDomainContext"/> class using the specified service URI.
        /// </summary>
        /// <param name="serviceUri">The URI of the service for this context instance.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when <paramref name="serviceUri"/> is null.</exception>
        public TestDomainContext(System.Uri serviceUri) : 
                this(new WebDomainClient<ITestDomainServiceContract>(serviceUri))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestDomainContext"/> class.
        /// </summary>
        /// <param name="domainClient">The DomainClient instance to use for this context.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when <paramref name="domainClient"/> is null.</exception>
        public TestDomainContext(DomainClient domainClient) : 
                base(domainClient)
        {
        }

        /// <summary>
        /// Gets the set of <see cref="CompanySearchResult"/> entities on the client.
        /// </summary>
        public EntitySet<CompanySearchResult> CompanySearchResults
        {
            get
            {
                return base.EntityContainer.GetEntitySet<CompanySearchResult>();
            }
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> to query <see cref="CompanySearchResult"/> entities using the 'GetEntity_CompanySearchResult' query.
        /// </summary>
        /// <returns>The new <see cref="EntityQuery{T}"/> instance.</returns>
        /// <exception cref="System.NullReferenceException">Thrown when the client executing the query is null.</exception>
        /// <exception cref="System.ArgumentException">Returned by the <see cref="EntityQuery{T}.Execute()"/> method when the query is server shaped.</exception>
        public EntityQuery<CompanySearchResult> GetEntity_CompanySearchResultQuery()
        {
            // The method takes no parameters, so null is passed for the parameter values.
            this.ValidateMethod("GetEntity_CompanySearchResultQuery", null);
            // The arguments mean no query parameters and no side effects, which allows HTTP GET.
            // The query is composable, so callers may add Where, OrderBy, Skip or Take before it
            // runs on the server.
            return base.CreateQuery<CompanySearchResult>("GetEntity_CompanySearchResult", null, false, true);
        }

        /// <summary>
        /// Creates the <see cref="EntityContainer"/> used by this <see cref="TestDomainContext"/>.
        /// </summary>
        protected override EntityContainer CreateEntityContainer()
        {
            // The base class calls this to build the container, so every set that
            // CompanySearchResults can return must be registered there.
            return new TestDomainContextEntityContainer();
        }

        /// <summary>
        /// Contains the service client definition and the client-side <see cref="EntityContainer"/>.
        /// </summary>
        #region Client Service Contract
        [ServiceContractAttribute()]
        public interface ITestDomainServiceContract {
            /// <summary>
            /// These Action names must match the server's TestDomainService contract. WebGet sends
            /// the query as a GET request, which matches hasSideEffects being false in CreateQuery.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/TestDomainService/GetEntity_CompanySearchResult", ReplyAction="http://tempuri.org/TestDomainService/GetEntity_CompanySearchResultResponse"), FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/TestDomainService/GetEntity_CompanySearchResultDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetEntity_CompanySearchResult(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Under AsyncPattern the End method is paired with its Begin method by name, so both
            /// must keep the same operation suffix.
            /// </summary>
            QueryResult<CompanySearchResult> EndGetEntity_CompanySearchResult(System.IAsyncResult result);
            
            /// <summary>
            /// There is no WebGet here, so change sets are posted rather than put into a URL.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/TestDomainService/SubmitChanges", ReplyAction="http://tempuri.org/TestDomainService/SubmitChangesResponse"), FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/TestDomainService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(System.Collections.Generic.IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            
            System.Collections.Generic.IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        #endregion
        
        /// <summary>
        /// Client-side <see cref="EntityContainer"/> corresponding to this context.
        /// </summary>
        internal sealed class TestDomainContextEntityContainer : EntityContainer
        {
            public TestDomainContextEntityContainer()
            {
                // None makes this set read-only on the client. Adding, editing or removing a
                // CompanySearchResult throws, so SubmitChanges never has entries of this type to
                // send.
                this.CreateEntitySet<CompanySearchResult>(EntitySetOperations.None);
            }
        }
    }
}
