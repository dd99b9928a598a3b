/*
 * Wraps a single Selector string.
 */
namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class SelectorObject
    {
        public string Selector { get; set; }
    }
}
