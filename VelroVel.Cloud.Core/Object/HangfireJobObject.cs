/*
 * Pairs a background job id string with its job-type enum value.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class HangfireJobObject
    {
        public string JobId { get; set; }
        public FwkEnumeratori.HangfireJobType HangfireJobType { get; set; }
    }
}
