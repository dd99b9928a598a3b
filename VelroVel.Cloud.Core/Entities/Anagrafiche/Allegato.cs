/*
 * Describes an attachment linked to a record through EntitaId and RecordId. It stores a path, an
 * original and a display name, an optional link and note, and a flag for whether the file sits on
 * a file server.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class Allegato : BaseAziendaCodiceEntity
{
    public virtual Entita Entita { get; set; }
    public long EntitaId { get; set; }
    public long RecordId { get; set; }
    public string PercorsoAllegato { get; set; }
    public string NomeOriginaleAllegato { get; set; }
    public string Note { get; set; }
    public string Link { get; set; }
    public AllegatoType AllegatoType { get; set; }
    public string NomeAllegato { get; set; }
    public bool IsFileSavedOnFileServer { get; set; }
    /// <summary>
    /// NotMapped, so the Base64 upload payload is never stored as a column and exists only on the
    /// in-memory object.
    /// </summary>
    [NotMapped] public string Base64AttachmentUpload { get; set; }
}
