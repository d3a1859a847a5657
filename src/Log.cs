/*
 * Records timestamped log entries, each with an id from the class's shared generator; LogExport
 * holds the same timestamp, type and data without any id.
 */
using GZ.IdGenerator;
using System;

namespace Obsalin
{
    public class Log
    {
        // One generator for the class, so that its sequence keeps apart the ids made in the
        // same millisecond.
        static readonly IdGenerator idGenerator = new IdGenerator(0, 0, 0);
        public long Id { get; set; }
        public DateTime Timestamp { get; set; }
        public string Data { get; set; }
        public string Type { get; set; }
        public string IdExt { get; set; }

        /// <summary>
        /// Leaves Id at 0 and Timestamp at its default value.
        /// </summary>
        public Log() { }

        /// <summary>
        /// Timestamp is local time. A call with both data and type, such as new Log("x", "Error"),
        /// picks this constructor because it needs no default value, so IdExt stays null.
        /// </summary>
        public Log(string data, string type = "Info")
        {
            Id = idGenerator.NextId();
            Timestamp = DateTime.Now;
            Data = data;
            Type = type;
        }

        /// <summary>
        /// Passing an idExt argument selects this constructor.
        /// </summary>
        public Log(string data, string type = "Info", string idExt = "")
        {
            Id = idGenerator.NextId();
            Timestamp = DateTime.Now;
            Data = data;
            Type = type;
            IdExt = idExt;
        }
    }

    public class LogExport
    {
        public DateTime Timestamp { get; set; }
        public string Type { get; set; }
        public string Data { get; set; }

        public LogExport() { }
    }
}
