// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client,
// .ApplicationServices, and the DomainDataSource of System.Windows.Controls.DomainServices):
// loads a query's entities from the site's '<service>.svc/json/<query>' address into the context.
namespace System.ServiceModel.DomainServices.Client
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.IO;
	using System.Linq;
	using System.Net.Http;
	using System.Text.Json;

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class RoundtripOriginalAttribute : Attribute
	{
	}

	public sealed class ChangeSetEntry
	{
	}

	public sealed class DomainServiceFault
	{
	}

	public enum EntitySetOperations
	{
		None = 0,
		Edit = 2,
	}

	public abstract class Entity : INotifyPropertyChanged
	{
		internal EntitySet EntitySet;

		public event PropertyChangedEventHandler PropertyChanged;

		public abstract object GetIdentity();

		protected void RaiseDataMemberChanging(string propertyName)
		{
			if (this.EntitySet != null && !this.EntitySet.Operations.HasFlag(EntitySetOperations.Edit))
			{
				throw new InvalidOperationException($"This EntitySet of type '{this.GetType().Name}' does not support the 'Edit' operation.");
			}
		}

		protected void RaiseDataMemberChanged(string propertyName) => this.RaisePropertyChanged(propertyName);

		protected void ValidateProperty(string propertyName, object value)
		{
			Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
		}

		protected void RaisePropertyChanged(string propertyName) => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public abstract class EntitySet
	{
		private readonly Dictionary<object, Entity> entities = new Dictionary<object, Entity>();

		internal EntitySet(EntitySetOperations operations)
		{
			this.Operations = operations;
		}

		internal EntitySetOperations Operations { get; }

		// One entity an identity: a loaded entity already known keeps the one in the set.
		internal Entity Attach(Entity entity)
		{
			if (this.entities.TryGetValue(entity.GetIdentity(), out var known))
			{
				return known;
			}
			entity.EntitySet = this;
			this.entities.Add(entity.GetIdentity(), entity);
			return entity;
		}
	}

	public sealed class EntitySet<TEntity> : EntitySet where TEntity : Entity
	{
		internal EntitySet(EntitySetOperations operations) : base(operations)
		{
		}
	}

	public abstract class EntityContainer
	{
		private readonly Dictionary<Type, EntitySet> entitySets = new Dictionary<Type, EntitySet>();

		public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity => (EntitySet<TEntity>)this.GetEntitySet(typeof(TEntity));

		public EntitySet GetEntitySet(Type entityType) => this.entitySets[entityType];

		protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity
		{
			this.entitySets.Add(typeof(TEntity), new EntitySet<TEntity>(supportedOperations));
		}
	}

	public abstract class EntityQuery
	{
		internal EntityQuery(string queryName, Type entityType)
		{
			this.QueryName = queryName;
			this.EntityType = entityType;
		}

		public string QueryName { get; }

		public Type EntityType { get; }
	}

	public sealed class EntityQuery<TEntity> : EntityQuery where TEntity : Entity
	{
		internal EntityQuery(string queryName) : base(queryName, typeof(TEntity))
		{
		}
	}

	public abstract class QueryResult
	{
		internal abstract IEnumerable<Entity> Entities { get; }
	}

	public sealed class QueryResult<T> : QueryResult
	{
		public IEnumerable<T> RootResults { get; set; }

		internal override IEnumerable<Entity> Entities => this.RootResults.Cast<Entity>();
	}

	public abstract class DomainClient
	{
		internal abstract IEnumerable<Entity> Query(EntityQuery query);
	}

	public sealed class WebDomainClient<TContract> : DomainClient
	{
		private static readonly HttpClient Http = new HttpClient();

		private readonly Uri serviceUri;

		public WebDomainClient(Uri serviceUri)
		{
			this.serviceUri = serviceUri;
		}

		// GET '<service>/json/<query>'; the contract's End method names the type of the answer.
		internal override IEnumerable<Entity> Query(EntityQuery query)
		{
			// Blocks until the answer arrives; the RIA Services client's WebDomainClient loads
			// asynchronously and completes the load on the UI thread.
			var address = new Uri(Silverlight.Plugin.Current.Site, this.serviceUri.OriginalString + "/json/" + query.QueryName);
			using (var response = Http.Send(new HttpRequestMessage(HttpMethod.Get, address)))
			{
				var body = response.Content.ReadAsStream();
				if (!response.IsSuccessStatusCode)
				{
					throw new HttpRequestException(new StreamReader(body).ReadToEnd(), null, response.StatusCode);
				}
				var resultType = typeof(TContract).GetMethod("End" + query.QueryName).ReturnType;
				return ((QueryResult)JsonSerializer.Deserialize(body, resultType)).Entities.ToList();
			}
		}
	}

	public abstract class DomainContext
	{
		private readonly DomainClient domainClient;

		private EntityContainer entityContainer;

		protected DomainContext(DomainClient domainClient)
		{
			this.domainClient = domainClient;
		}

		public EntityContainer EntityContainer => this.entityContainer ??= this.CreateEntityContainer();

		protected abstract EntityContainer CreateEntityContainer();

		protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
		{
			foreach (var parameter in this.GetType().GetMethod(methodName).GetParameters())
			{
				Validator.ValidateValue(parameters[parameter.Name], new ValidationContext(this) { MemberName = parameter.Name }, parameter.GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>());
			}
		}

		/// <summary>
		/// parameters, hasSideEffects and isComposable are dropped, so every query runs without
		/// arguments; the RIA Services CreateQuery keeps them in the EntityQuery it returns.
		/// </summary>
		protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
		{
			return new EntityQuery<TEntity>(queryName);
		}

		// Loads the query's entities into their EntitySet and answers them, one per identity.
		internal List<Entity> Load(EntityQuery query)
		{
			var entitySet = this.EntityContainer.GetEntitySet(query.EntityType);
			return this.domainClient.Query(query).Select(entitySet.Attach).ToList();
		}
	}
}

namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
	public abstract class WebContextBase
	{
		protected WebContextBase()
		{
			Current = this;
		}

		public static WebContextBase Current { get; private set; }
	}
}

namespace System.Windows.Controls
{
	using System.Collections.Generic;
	using System.ServiceModel.DomainServices.Client;

	public class DomainDataSource : FrameworkElement
	{
		public DomainDataSource()
		{
			this.Loaded += (sender, e) =>
			{
				if (this.AutoLoad)
				{
					this.Load();
				}
			};
		}

		public event EventHandler<LoadedDataEventArgs> LoadedData;

		public bool AutoLoad { get; set; }

		public string QueryName { get; set; }

		public DomainContext DomainContext { get; set; }

		public List<Entity> Data { get; } = new List<Entity>();

		// Calls the query method that QueryName names on the DomainContext and loads its query.
		private void Load()
		{
			// Runs synchronously inside the Loaded handler, so LoadedData fires before Loaded
			// returns; the real DomainDataSource loads asynchronously and raises LoadedData when
			// the load completes, and also throws when an error is left unhandled.
			var e = new LoadedDataEventArgs();
			try
			{
				var query = (EntityQuery)this.DomainContext.GetType().GetMethod(this.QueryName).Invoke(this.DomainContext, null);
				var entities = this.DomainContext.Load(query);
				this.Data.Clear();
				this.Data.AddRange(entities);
			}
			catch (Exception error)
			{
				e.Error = error;
			}
			this.LoadedData?.Invoke(this, e);
			if (e.HasError && !e.IsErrorHandled)
			{
				throw e.Error;
			}
		}
	}

	public class LoadedDataEventArgs : EventArgs
	{
		public Exception Error { get; internal set; }

		public bool HasError => this.Error != null;

		public bool IsErrorHandled { get; private set; }

		public void MarkErrorAsHandled() => this.IsErrorHandled = true;
	}
}
