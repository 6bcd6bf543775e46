/*
 * Pairs a user Guid with LogContext text and a creation time.
 */
namespace ClientCommon.Dto
{
    using System;

    public class LogDto
    {
        public Guid UserId { get; set; }
        public string LogContext { get; set; }
        public System.DateTime CreateTime { get; set; }
    }
}
