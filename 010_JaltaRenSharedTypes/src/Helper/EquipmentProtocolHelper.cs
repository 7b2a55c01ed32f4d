/*
 * Holds a fixed, in-memory catalogue that maps each terminal model to how it is reached: a
 * communication type (TCP_IP, Serial or TCP_IP_Server), the protocol type it speaks and a function
 * count. The static constructor builds one list per brand, once and before any static member is
 * used. Every public lookup starts from GetEquipmentListByCompany, which picks one brand's list or
 * joins both. GetEquipmentModelByProtocolType then filters that choice by protocol type, and
 * GetEquipmentModelByEquipmentModelType filters it by model and throws when nothing matches. The
 * per-brand lists and the entries in them are shared by all callers for the life of the process.
 */
using JaltaRen.SharedTypes.App_Resources;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Model;
using JaltaRen.SharedTypes.Util;
using System.Collections.Generic;
using System.Linq;

namespace JaltaRen.SharedTypes.Helper
{
    /// <summary>
    /// Static catalogue of terminal models per brand, each mapped to the communication type,
    /// protocol and function count used to talk to it. Lookups are by company name ("brivevan" or
    /// "teltevel", case-insensitive) or by model and protocol type.
    /// </summary>
    public class EquipmentProtocolHelper
    {
        #region Private Fields

        /// <summary>
        /// BRIVEVAN catalogue of 19 entries in insertion order. Readonly fixes only the reference.
        /// The List itself can still be changed, and GetEquipmentListByCompany("brivevan") hands it
        /// out directly.
        /// </summary>
        private static readonly IList<EquipmentProtocolModel> _BRIVEVANEquipment;
        /// <summary>
        /// Teltevel catalogue of 18 entries, held and handed out the same way as the BRIVEVAN list.
        /// </summary>
        private static readonly IList<EquipmentProtocolModel> _TeltevelEquipment;

        #endregion Private Fields

        #region Static Constructor

        static EquipmentProtocolHelper()
        {
            // Both builders run once, before the first static member access, so the lookups below
            // never see these fields as null. The two builders do not depend on each other, so
            // swapping these lines leaves the contents unchanged.
            _BRIVEVANEquipment = GetBRIVEVANEquipments();
            _TeltevelEquipment = GetTeltevelEquipments();
        }

        #endregion Static Constructor

        #region Public Methods

        /// <summary>
        /// Obtém lista de equipamentos por empresa. Se o parâmetro não for informado retorna a lista dos equipamentos de todas as empresas.
        /// </summary>
        /// <param name="company">Empresa.</param>
        /// <returns></returns>
        public static IList<EquipmentProtocolModel> GetEquipmentListByCompany(string company = null)
        {
            // Stays null unless company is null, "brivevan" or "teltevel" in any letter case.
            // Callers that chain LINQ on the result, as both lookups below do, therefore need one
            // of those values.
            IList<EquipmentProtocolModel> list = null;

            if (company == null)
            {
                // With no company, the result is a new list holding the BRIVEVAN entries first and
                // then the Teltevel ones. Models listed for both brands, such as CameraIP,
                // CameraLPR and REPC, appear twice, and the first match in a search always comes
                // from the BRIVEVAN list.
                list = _BRIVEVANEquipment.Concat(_TeltevelEquipment).ToList();
            }
            else if (company.ToLower() == "brivevan")
            {
                // Returns the cached list itself, not a copy, so adding or removing items through
                // the result changes what every later lookup for this brand returns.
                list = _BRIVEVANEquipment;
            }
            else if (company.ToLower() == "teltevel")
            {
                // Shares the cached list in the same way as the BRIVEVAN branch. For example,
                // "TELTEVEL" lowers to "teltevel" and lands here.
                list = _TeltevelEquipment;
            }

            // The result is a new list only in the null-company case. For a named brand it is the
            // shared static list, and for any other string it is null.
            return list;
        }

        /// <summary>
        /// Filters the chosen catalogue on Protocol.ProtocolTypeEnum and copies the matches into a
        /// new list in catalogue order. For example, MicropointXP with no company gives
        /// MicropointXP, MD3707 and MD2707, and with "teltevel" it gives only MD3707 and MD2707. A
        /// protocol that no entry uses gives an empty list rather than null. The list is new, but
        /// its elements are the catalogue's own objects.
        /// </summary>
        public static IList<EquipmentProtocolModel> GetEquipmentModelByProtocolType(ProtocolTypeEnum protocolType, string company = null)
        {
            return GetEquipmentListByCompany(company).Where(x => x.Protocol.ProtocolTypeEnum == protocolType).ToList();
        }

        /// <summary>
        /// Returns the first entry whose EquipmentModelType equals the argument. For example,
        /// MD5704 with company "teltevel" returns its entry (BioPointII protocol, TCP_IP, 40
        /// functions). MD5704 with "brivevan" finds nothing, because each brand's list holds only
        /// its own model types apart from CameraIP, CameraLPR and REPC.
        /// </summary>
        public static EquipmentProtocolModel GetEquipmentModelByEquipmentModelType(EquipmentModelTypeEnum equipmentModelType, string company = null)
        {

            // When company is null and the model exists for both brands, the BRIVEVAN entry is
            // returned. The two entries currently carry identical protocol data, so the choice
            // only matters if they diverge.
            EquipmentProtocolModel result = GetEquipmentListByCompany(company)
                .Where(x => x.EquipmentModelType == equipmentModelType)
                .FirstOrDefault();

            // Reached when the model is not in the chosen brand's catalogue, or in either
            // catalogue when company is null.
            if (result == null)
            {
                // The message comes from a localized resource with two arguments: the company in
                // upper case, which is null when no company was given, and the model's localized
                // enum description. The type thrown is SystemException, so handlers for more
                // specific exception types will not catch it.
                throw new System.SystemException(string.Format(JaltaRenSharedTypesStrings.MSG_COMPANY_IS_NOT_COMPATIBLE
                    , company?.ToUpper(), equipmentModelType.GetEnumLocalizedDescription()));
            }

            // The returned entry is the catalogue object itself, shared with every other caller.
            return result;
        }

        #endregion Public Methods


        #region Private Methods

        /// <summary>
        /// Lista de equipamentos brivevan e seus respectivos protocolos.
        /// </summary>
        /// <returns></returns>
        private static IList<EquipmentProtocolModel> GetBRIVEVANEquipments()
        {
            // Only the static constructor calls this, so the catalogue exists once. Most entries
            // use the protocol type whose name matches the model type. SmartAccess is the
            // exception and uses AccessController.
            var equpList = new List<EquipmentProtocolModel>();

            // Only three entries here have a FunctionCount of 40: this one, SmartAccess and
            // MicropointXP. MicropointIP and MicropointS have 20, and every other BRIVEVAN entry
            // has 0.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.BioPointII,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.BioPointII,
                    FunctionCount = 40
                }
            });

            // Registered under the AccessController protocol, so a protocol-type search finds it
            // under AccessController, next to Teltevel's MD5715F.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.SmartAccess,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.AccessController,
                    FunctionCount = 40
                }
            });

            // One of the two entries with a FunctionCount of 20; the other is MicropointS.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MicropointIP,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.MicropointIP,
                    FunctionCount = 20
                }
            });

            // The only BRIVEVAN entry with the MicropointXP protocol. A protocol search for
            // MicropointXP with company "brivevan" returns just this entry.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MicropointXP,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.MicropointXP,
                    FunctionCount = 40
                }
            });

            // One of the two Serial entries in this list, the other being MicropointS. All other
            // BRIVEVAN entries use TCP_IP or TCP_IP_Server.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.DMPCop,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.Serial,
                    ProtocolTypeEnum = ProtocolTypeEnum.DMPCop,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.CentralIO,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.CentralIO,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.PrintPointII,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.PrintPointII,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.TerminalCM3,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.TerminalCM3,
                    FunctionCount = 0
                }
            });

            // Both Serial and a FunctionCount of 20, the only BRIVEVAN entry with that pair of
            // values.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MicropointS,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.Serial,
                    ProtocolTypeEnum = ProtocolTypeEnum.MicropointS,
                    FunctionCount = 20
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.ConcentradoraCM3,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.ConcentradoraCM3,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.Miniprint,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.Miniprint,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.FaceAccess,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.FaceAccess,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.PrintPointIII,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.PrintPointIII,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.SmartFace,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.SmartFace,
                    FunctionCount = 0
                }
            });

            // CameraIP, CameraLPR and REPC are the only model types that also appear in the
            // Teltevel list, with identical protocol data.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.CameraIP,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.CameraIP,
                    FunctionCount = 0
                }
            });

            // One of the two TCP_IP_Server entries in this list, the other being CameraLPR.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.ZKAIPush,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP_Server,
                    ProtocolTypeEnum = ProtocolTypeEnum.ZKAIPush,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.DMPCM,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.DMPCM,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.CameraLPR,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP_Server,
                    ProtocolTypeEnum = ProtocolTypeEnum.CameraLPR,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.REPC,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.REPC,
                    FunctionCount = 0
                }
            });

            // Nineteen entries. Their order here is the order in which every lookup on this brand
            // returns them. When company is null, the order also puts all of them before the
            // Teltevel entries.
            return equpList;
        }

        /// <summary>
        /// Lista de equipamentos teltevel e seus respectivos protocolos.
        /// </summary>
        /// <returns></returns>
        private static IList<EquipmentProtocolModel> GetTeltevelEquipments()
        {
            // Each Teltevel model reuses a BRIVEVAN protocol type, and its CommunicationType and
            // FunctionCount match the BRIVEVAN model with that protocol. For example, MD5704 uses
            // the BioPointII protocol, TCP_IP and a function count of 40. A protocol-type search
            // without a company therefore returns models from both brands.
            var equpList = new List<EquipmentProtocolModel>();

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MD5704,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.BioPointII,
                    FunctionCount = 40
                }
            });

            // Paired with BRIVEVAN's SmartAccess through the AccessController protocol, with the
            // same TCP_IP type and a FunctionCount of 40.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MD5715F,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.AccessController,
                    FunctionCount = 40
                }
            });

            // Two Teltevel models share the MicropointXP protocol. No Teltevel model uses
            // MicropointIP or MicropointS, so searching for those protocols with company
            // "teltevel" returns an empty list.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MD3707,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.MicropointXP,
                    FunctionCount = 40
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MD2707,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.MicropointXP,
                    FunctionCount = 40
                }
            });

            // The only Serial entry in this list. It shares the DMPCop protocol with BRIVEVAN's
            // DMPCop model.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.DoorControler,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.Serial,
                    ProtocolTypeEnum = ProtocolTypeEnum.DMPCop,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.CentralMDA6702,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.CentralIO,
                    FunctionCount = 0
                }
            });

            // MDREP uses PrintPointII and MDEVO uses PrintPointIII. Both are TCP_IP, so the
            // protocol type is the only field that tells them apart.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MDREP,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.PrintPointII,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.Terminal6701,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.TerminalCM3,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.ConcentradoraMDA6701,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.ConcentradoraCM3,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MD0705,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.Miniprint,
                    FunctionCount = 0
                }
            });


            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MD5711F,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.FaceAccess,
                    FunctionCount = 0
                }
            });


            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MDEVO,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.PrintPointIII,
                    FunctionCount = 0
                }
            });

            // Unlike most Teltevel entries, this one keeps the same model type as its BRIVEVAN
            // counterpart. A model-type lookup with company "teltevel" therefore finds this entry,
            // not the BRIVEVAN one.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.CameraIP,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.CameraIP,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MD5712F,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.SmartFace,
                    FunctionCount = 0
                }
            });

            // One of the two TCP_IP_Server entries here, the other being CameraLPR, mirroring the
            // BRIVEVAN list.
            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MDZKAIPush,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP_Server,
                    ProtocolTypeEnum = ProtocolTypeEnum.ZKAIPush,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.MDCM,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.DMPCM,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.CameraLPR,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP_Server,
                    ProtocolTypeEnum = ProtocolTypeEnum.CameraLPR,
                    FunctionCount = 0
                }
            });

            equpList.Add(new EquipmentProtocolModel
            {
                EquipmentModelType = EquipmentModelTypeEnum.REPC,
                Protocol = new Protocol
                {
                    CommunicationType = CommunicationTypeEnum.TCP_IP,
                    ProtocolTypeEnum = ProtocolTypeEnum.REPC,
                    FunctionCount = 0
                }
            });

            // Eighteen entries. No Teltevel entry has a FunctionCount of 20, because the only
            // protocols carrying 20 (MicropointIP and MicropointS) are not used here.
            return equpList;
        }

        #endregion Private Methods
    }
}
