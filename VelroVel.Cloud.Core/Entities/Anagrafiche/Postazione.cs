/*
 * Workstation record with optional links to a Magazzino and a Cassa, and a key string.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class Postazione : BaseAziendaAnagraficaEntity
{
    public virtual Magazzino Magazzino { get; set; }
    public long? MagazzinoId { get; set; }
    public virtual Cassa Cassa { get; set; }
    public long? CassaId { get; set; }
    public string ChiavePostazione { get; set; }
}
