/*
 * Wraps a folders list of Folder, created empty on construction.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    public class Folders
    {
        public List<Folder> folders { get; set; } = new List<Folder>();
    }
}
