using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Base.DtoIudSave
{
    /// <summary>
    /// Code and description base for insert/update/delete save payloads; the description may not
    /// be empty.
    /// </summary>
    public class BaseCodiceDescrizioneDtoIudSave : BaseCodiceDtoIudSave
    {
        [Required(AllowEmptyStrings = false)]
        public string Descrizione { get; set; }
    }
}
