namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
    }
}
