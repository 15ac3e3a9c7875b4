namespace PrireLin.Components.StandAloneHost.ActiveX
{
}
