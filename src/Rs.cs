/*
 * Result wrappers for operations. Each one starts as a success with empty strings and error code
 * 0, and Error marks it failed with a message. Rs holds dynamic Data, RsApi<T> holds typed Data
 * plus an entity id and custom data, and RsPaging<T> holds a sequence plus paging state.
 */
using System.Collections.Generic;

namespace Obsalin
{
    public class Rs
    {
        public Rs()
        {
            Id = "";
            IsError = false;
            ErrCode = 0;
            ErrMsg = "";
            Output = "";
        }

        public string Id { get; set; }
        public bool IsError { get; set; }
        public dynamic Data { get; set; }
        public string Output { get; set; }

        public int ErrCode { get; set; }
        public string ErrMsg { get; set; }

        /// <summary>
        /// Sets only IsError and ErrMsg. ErrCode stays 0 unless the caller sets it, and Data and
        /// Output are left as they were.
        /// </summary>
        public void Error(string Message)
        {
            IsError = true;
            ErrMsg = Message;
        }
    }

    public class RsApi<T>
    {
        public RsApi()
        {
            Id = "";
            IsError = false;
            ErrCode = 0;
            ErrMsg = "";
            Output = "";
        }
        public string Id { get; set; }
        public bool IsError { get; set; }
        public T Data { get; set; }
        public dynamic EntityId { get; set; }
        /// <summary>
        /// The constructor does not set this, so it is null until assigned.
        /// </summary>
        public Dictionary<string, dynamic> CustomData { get; set; }
        public string Output { get; set; }
        public int ErrCode { get; set; }
        public string ErrMsg { get; set; }

        public void Error(string Message)
        {
            IsError = true;
            ErrMsg = Message;
        }
    }

    public class RsPaging<T>
    {
        public RsPaging()
        {
            Id = "";
            IsError = false;
            ErrCode = 0;
            ErrMsg = "";
            Output = "";
            // LastId is dynamic but starts as a boxed int 0, and later assignments may give it any
            // type.
            LastId = 0;
        }
        public string Id { get; set; }
        public bool IsError { get; set; }
        public IEnumerable<T> Data { get; set; }
        public string Output { get; set; }
        public int ErrCode { get; set; }
        public string ErrMsg { get; set; }
        /* paging */
        public int Page { get; set; }
        public int PageSize { get; set; }
        public int RecordCount { get; set; }
        public bool IsNext { get; set; }
        public dynamic LastId { get; set; }
    }
}
