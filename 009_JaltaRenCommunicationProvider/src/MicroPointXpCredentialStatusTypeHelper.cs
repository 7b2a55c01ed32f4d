using System.Linq;
using System.Collections.Generic;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
  public class MicropointXpCredentialStatusTypeHelper
  {
    #region Fields

    private static readonly Dictionary<CredencialStatusTypeEnum, string> _genericMapping = null;
    private static readonly Dictionary<string, CredencialStatusTypeEnum> _specificMapping = null;

    #endregion

    #region Constructors

    static MicropointXpCredentialStatusTypeHelper()
    {
      _genericMapping = new Dictionary<CredencialStatusTypeEnum, string>();
      _genericMapping.Add(CredencialStatusTypeEnum.Active, "00");
      _genericMapping.Add(CredencialStatusTypeEnum.Inactive, "01");
      _genericMapping.Add(CredencialStatusTypeEnum.Temporary, "02");

      _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);
    }

    #endregion

    #region Provider Methods

    public static string GetSpecificType(CredencialStatusTypeEnum type)
    {
      return _genericMapping[type];
    }

    public static CredencialStatusTypeEnum GetGenericType(string type)
    {
      return _specificMapping[type];
    }

    #endregion
  }
}
