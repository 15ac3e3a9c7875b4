namespace BrinoLin.Services.Application.UserInteraction.ProgressInformationService
{
  ///<summary>
  ///	Application.UserInteraction.ProgressInformationService serves for progress information to user
  /// in terms of double precision percentage.
  ///</summary>
  public class NamespaceDoc
  {
  }
}
