/*
 * Pairs an int count with a lists collection of List items, created empty.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    public class Lists
    {
        public int count { get; set; }
        /// <summary>
        /// List&lt;List&gt; compiles because the generic List&lt;T&gt; and this non-generic List
        /// differ in arity.
        /// </summary>
        public List<List> lists { get; set; } = new List<List>();
    }
}
