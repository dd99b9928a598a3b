/*
 * Pairs the rounded and unrounded result sets of one amount calculation.
 */
namespace VelroVel.Cloud.Core.Object.Importo
{
    public class ImportoCalcolatoObject
    {
        #region >> [REGION COSTRUTTORI]

        /// <summary>
        /// The constructor creates both result sets, so neither property starts null and each gets
        /// its own empty discount list.
        /// </summary>
        public ImportoCalcolatoObject()
        {
            this.ValoriApprossimati = new ValoriApprossimatiObject();
            this.ValoriNonApprossimati = new ValoriNonApprossimatiObject();
        }

        #endregion

        #region >> [REGION PROPRIETA']

        public ValoriApprossimatiObject ValoriApprossimati { get; set; }
        public ValoriNonApprossimatiObject ValoriNonApprossimati { get; set; }

        #endregion
    }
}
