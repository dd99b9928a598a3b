using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Base.DtoSave
{
    /// <summary>
    /// Code and description base for save payloads; the description may not be empty.
    /// </summary>
    public class BaseCodiceDescrizioneDtoSave : BaseCodiceDtoSave
    {
        [Required(AllowEmptyStrings = false)]
        public string Descrizione { get; set; }
    }
}
