using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;
using GarveNor.CodeContracts;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Services
{
  internal sealed class StartUrlMakerService : IStartUrlMakerService
  {
    public string MakeStartUrl(SignalRServerStartConnectionInfo info)
    {
      Guard.IsNotNull(info, nameof(info));
      // A null request or a blank start URL is rejected here, before any URL is built.
      Guard.IsNotNullOrWhiteSpace(info.StartUrl, nameof(info.StartUrl));

      if (!info.Port.HasValue)
      {
        return info.StartUrl ?? "";
      }

      return $"{info.StartUrl}:{info.Port.Value}";
    }
  }
}
