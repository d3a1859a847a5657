// Stand-in for Serenity.Services, which no registry serves: the request and response shapes of
// the backend service, as plain classes that Newtonsoft and RestSharp (de)serialize.
using System.Collections.Generic;

namespace Serenity.Services
{
    public class ServiceError
    {
        public string Message { get; set; }
    }

    public class ServiceResponse
    {
        public ServiceError Error { get; set; }
    }

    public class SaveRequest<TEntity>
    {
        public TEntity Entity { get; set; }
    }

    public class ListRequest
    {
        public int Skip { get; set; }
        public int Take { get; set; }
        public bool ExcludeTotalCount { get; set; }
        public Dictionary<string, object> EqualityFilter { get; set; }
    }

    public class RetrieveRequest
    {
        public object EntityId { get; set; }
    }

    /// <summary>
    /// A delete names the row that it removes.
    /// </summary>
    public class DeleteRequest
    {
        public object EntityId { get; set; }
    }

    public class ListResponse<TEntity> : ServiceResponse
    {
        public List<TEntity> Entities { get; set; }
    }

    public class SaveResponse : ServiceResponse
    {
        public object EntityId { get; set; }
    }

    public class RetrieveResponse<TEntity> : ServiceResponse
    {
        public TEntity Entity { get; set; }
    }

    public class DeleteResponse : ServiceResponse
    {
    }
}
