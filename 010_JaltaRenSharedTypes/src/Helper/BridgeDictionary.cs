/*
 * Builds a dictionary that maps the members of a property enum type T to integer codes, choosing
 * the members and codes by equipment protocol. One static generic method picks a branch by
 * comparing typeof(T) with each known enum type. It then switches on the protocol and adds that
 * protocol's entries. When a type has no branch or a protocol has no case, the method returns an
 * empty dictionary rather than null. The class holds no state, so each call builds and returns a
 * new dictionary.
 */
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;

namespace JaltaRen.SharedTypes.Helper
{
    /// <summary>
    /// Classe responsável por carregar os dicionários de propriedades.
    /// </summary>
    public partial class BridgeDictionary
    {
        /// <summary>
        /// Carrega o dicionário de parâmetros do protocol.
        /// </summary>
        /// <typeparam name="T">Tipo do enum da propriedade.</typeparam>
        /// <param name="protocol">Protocolo do equipamento.</param>
        /// <returns>Dicionario dos nomes da propriedade.</returns>
        public static Dictionary<T, int> LoadMappingTypeProtocolValue<T>(ProtocolTypeEnum protocol)
        {
            // The dictionary is held as dynamic so that Add can take a concrete member such as
            // BatchAccessTypeEnum.AccessDenied while T is still generic. The call is bound at run
            // time, so a key whose type differs from T throws a binder exception when it runs
            // instead of failing to compile. Dictionary.Add also throws on a repeated key, so each
            // branch must add a member at most once.
            dynamic obj = new Dictionary<T, int>();

            // Each branch is guarded by an exact type comparison, which keeps the keys added
            // inside it of type T. The first matching type wins and the rest of the chain is
            // skipped.
            if (typeof(T) == typeof(BatchAccessTypeEnum))
            {
                switch (protocol)
                {
                    // BioPointII and AccessController share one list of seven entries. Code 3 does
                    // not occur in it, so InquireCredentialListAndCheckFingeprintMandatorily for
                    // BioPointII comes back as 5.
                    case ProtocolTypeEnum.BioPointII:
                    case ProtocolTypeEnum.AccessController:
                        obj.Add(BatchAccessTypeEnum.AccessGrantedWithRegisterGrantedWhenFull, 0);
                        obj.Add(BatchAccessTypeEnum.AccessDenied, 1);
                        obj.Add(BatchAccessTypeEnum.InquireCredentialList, 2);
                        obj.Add(BatchAccessTypeEnum.InquireCredentialListAndCheckPassword, 4);
                        obj.Add(BatchAccessTypeEnum.InquireCredentialListAndCheckFingeprintMandatorily, 5);
                        obj.Add(BatchAccessTypeEnum.InquireCredentialListAndCheckFingeprintIfExists, 6);
                        obj.Add(BatchAccessTypeEnum.InquireCredentialListAndCheckPasswordAndFingeprint, 7);
                        break;
                    // MicropointXP gets only the first four entries of the list above, with the
                    // same codes, so InquireCredentialListAndCheckPassword still maps to 4 and no
                    // key maps to 3.
                    case ProtocolTypeEnum.MicropointXP:
                        obj.Add(BatchAccessTypeEnum.AccessGrantedWithRegisterGrantedWhenFull, 0);
                        obj.Add(BatchAccessTypeEnum.AccessDenied, 1);
                        obj.Add(BatchAccessTypeEnum.InquireCredentialList, 2);
                        obj.Add(BatchAccessTypeEnum.InquireCredentialListAndCheckPassword, 4);
                        break;
                    // QUABETROCop numbers its entries differently:
                    // AccessGrantedWithRegisterGrantedWhenFull is 2 here but 0 for the protocols
                    // above. A code therefore has meaning only together with the protocol it was
                    // looked up for.
                    case ProtocolTypeEnum.QUABETROCop:
                        obj.Add(BatchAccessTypeEnum.AccessGrantedWithoutRegister, 0);
                        obj.Add(BatchAccessTypeEnum.AccessDenied, 1);
                        obj.Add(BatchAccessTypeEnum.AccessGrantedWithRegisterGrantedWhenFull, 2);
                        obj.Add(BatchAccessTypeEnum.AccessGrantedWithRegisterDeniedWhenFull, 3);
                        break;
                }
            }
            else if (typeof(T) == typeof(ActuationTypeEnum))
            {
                switch (protocol)
                {
                    // REPC adds nothing, so asking for ActuationTypeEnum with REPC returns an
                    // empty dictionary, the same result as a protocol with no case at all.
                    case ProtocolTypeEnum.REPC:
                        break;
                    // BioPointII has the longest list, fourteen entries, in which codes 1, 3 to 6
                    // and 12 do not occur. For example, ExitTurnstile maps to 9 and
                    // DoorLockWithSafeWithSensor to 19.
                    case ProtocolTypeEnum.BioPointII:
                        obj.Add(ActuationTypeEnum.None, 0);
                        obj.Add(ActuationTypeEnum.DoorLockWithoutSensor, 2);
                        obj.Add(ActuationTypeEnum.DoorLockWithSensor, 7);
                        obj.Add(ActuationTypeEnum.EntranceTurnstile, 8);
                        obj.Add(ActuationTypeEnum.ExitTurnstile, 9);
                        obj.Add(ActuationTypeEnum.BidirectionalTurnstileDirectionDependingOnReader, 10);
                        obj.Add(ActuationTypeEnum.EntranceTurnstileWithFreeExit, 11);
                        obj.Add(ActuationTypeEnum.BidirectionalTurnstileDirectionNotDependingOnReader, 13);
                        obj.Add(ActuationTypeEnum.BidirectionalTurnstileDirectionDependingOnCardPassage, 14);
                        obj.Add(ActuationTypeEnum.TurnstileWithSafeAndThreeReaders, 15);
                        obj.Add(ActuationTypeEnum.TurnstileWithSafeAndTwoReaders, 16);
                        obj.Add(ActuationTypeEnum.DoubleDoorLock, 17);
                        obj.Add(ActuationTypeEnum.DoorLockWithSafeWithoutSensor, 18);
                        obj.Add(ActuationTypeEnum.DoorLockWithSafeWithSensor, 19);
                        break;
                    // AccessController keeps only the first five BioPointII entries, with the same
                    // codes 0, 2, 7, 8 and 9.
                    case ProtocolTypeEnum.AccessController:
                        obj.Add(ActuationTypeEnum.None, 0);
                        obj.Add(ActuationTypeEnum.DoorLockWithoutSensor, 2);
                        obj.Add(ActuationTypeEnum.DoorLockWithSensor, 7);
                        obj.Add(ActuationTypeEnum.EntranceTurnstile, 8);
                        obj.Add(ActuationTypeEnum.ExitTurnstile, 9);
                        break;
                    // MicropointXP has the same twelve keys and codes as BioPointII's first twelve
                    // entries. It lacks the two safe door locks coded 18 and 19.
                    case ProtocolTypeEnum.MicropointXP:
                        obj.Add(ActuationTypeEnum.None, 0);
                        obj.Add(ActuationTypeEnum.DoorLockWithoutSensor, 2);
                        obj.Add(ActuationTypeEnum.DoorLockWithSensor, 7);
                        obj.Add(ActuationTypeEnum.EntranceTurnstile, 8);
                        obj.Add(ActuationTypeEnum.ExitTurnstile, 9);
                        obj.Add(ActuationTypeEnum.BidirectionalTurnstileDirectionDependingOnReader, 10);
                        obj.Add(ActuationTypeEnum.BidirectionalTurnstileDirectionNotDependingOnReader, 13);
                        // The Add calls here come in a different order than in the BioPointII
                        // list, with 13 before 11. Lookups by key do not depend on that order.
                        // Dictionary<TKey, TValue> promises no enumeration order, so nothing
                        // should rely on the order of these calls.
                        obj.Add(ActuationTypeEnum.EntranceTurnstileWithFreeExit, 11);
                        obj.Add(ActuationTypeEnum.BidirectionalTurnstileDirectionDependingOnCardPassage, 14);
                        obj.Add(ActuationTypeEnum.TurnstileWithSafeAndThreeReaders, 15);
                        obj.Add(ActuationTypeEnum.TurnstileWithSafeAndTwoReaders, 16);
                        obj.Add(ActuationTypeEnum.DoubleDoorLock, 17);
                        break;
                    case ProtocolTypeEnum.MicropointIP:
                    case ProtocolTypeEnum.MicropointS:
                        // MicropointIP and MicropointS map several members to one code: None,
                        // NoneWithSafe and ControlsVehicleWithoutActuation all give 0, and codes
                        // 1, 2 and 3 are shared the same way. The keys stay distinct, so Add does
                        // not throw. Reading a code back cannot tell which member produced it;
                        // code 2, for example, may stand for UnidirectionalTurnstile or
                        // UnidirectionalTurnstileWithSafe.
                        obj.Add(ActuationTypeEnum.None, 0);
                        obj.Add(ActuationTypeEnum.NoneWithSafe, 0);
                        obj.Add(ActuationTypeEnum.ControlsVehicleWithoutActuation, 0);
                        obj.Add(ActuationTypeEnum.DoorLockWithoutSensor, 1);
                        obj.Add(ActuationTypeEnum.DoorLockWithoutSensorWithSafe, 1);
                        obj.Add(ActuationTypeEnum.ControlsVehicleWithGate, 1);
                        obj.Add(ActuationTypeEnum.UnidirectionalTurnstile, 2);
                        obj.Add(ActuationTypeEnum.UnidirectionalTurnstileWithSafe, 2);
                        obj.Add(ActuationTypeEnum.BidirectionalTurnstile, 3);
                        obj.Add(ActuationTypeEnum.BidirectionalTurnstileWithSafe, 3);
                        break;
                    // QUABETROCop supports only the two door locks, at codes 0 and 1, so
                    // DoorLockWithSensor is 1 here but 7 for BioPointII.
                    case ProtocolTypeEnum.QUABETROCop:
                        obj.Add(ActuationTypeEnum.DoorLockWithoutSensor, 0);
                        obj.Add(ActuationTypeEnum.DoorLockWithSensor, 1);
                        break;
                }
            }
            else if (typeof(T) == typeof(SecondRelayTypeEnum))
            {
                // Only QUABETROCop defines second relay entries, coded 0 to 2. Every other
                // protocol gets an empty dictionary for this type.
                switch (protocol)
                {
                    case ProtocolTypeEnum.QUABETROCop:
                        obj.Add(SecondRelayTypeEnum.NeverTriggers, 0);
                        obj.Add(SecondRelayTypeEnum.TriggersInViolation, 1);
                        obj.Add(SecondRelayTypeEnum.TriggersInBlockedAccesses, 2);
                        break;
                }
            }
            else if (typeof(T) == typeof(EquipmentModeTypeEnum))
            {
                // Only MicropointIP and MicropointS share the three equipment modes, coded 0 to 2.
                // Any other protocol yields no entries.
                switch (protocol)
                {
                    case ProtocolTypeEnum.MicropointIP:
                    case ProtocolTypeEnum.MicropointS:
                        obj.Add(EquipmentModeTypeEnum.Batch, 0);
                        obj.Add(EquipmentModeTypeEnum.RealTimeWithoutPassword, 1);
                        obj.Add(EquipmentModeTypeEnum.RealTimeWithPassword, 2);
                        break;
                }
            }
            else if (typeof(T) == typeof(BiometricModuleTypeEnum))
            {
                switch (protocol)
                {
                    // Across all protocols in this switch, a module that appears in more than one
                    // list keeps the same code: Sagem is always 0, Suprema 1 and SecuKey 8. Only
                    // the set of modules offered changes, so BioPointII and AccessController get
                    // three entries while PrintPointII gets just Sagem.
                    case ProtocolTypeEnum.BioPointII:
                    case ProtocolTypeEnum.AccessController:
                        obj.Add(BiometricModuleTypeEnum.Sagem, 0);
                        obj.Add(BiometricModuleTypeEnum.Suprema, 1);
                        obj.Add(BiometricModuleTypeEnum.SecuKey, 8);
                        break;
                    case ProtocolTypeEnum.PrintPointII:
                        obj.Add(BiometricModuleTypeEnum.Sagem, 0);
                        break;
                    case ProtocolTypeEnum.PrintPointIII:
                        obj.Add(BiometricModuleTypeEnum.Sagem, 0);
                        obj.Add(BiometricModuleTypeEnum.SecuKey, 8);
                        break;
                    case ProtocolTypeEnum.REPC:
                        obj.Add(BiometricModuleTypeEnum.Sagem, 0);
                        obj.Add(BiometricModuleTypeEnum.SecuKey, 8);
                        break;
                    case ProtocolTypeEnum.Miniprint:
                        obj.Add(BiometricModuleTypeEnum.Sagem, 0);
                        obj.Add(BiometricModuleTypeEnum.Suprema, 1);
                        break;
                    case ProtocolTypeEnum.TerminalCM3:
                        obj.Add(BiometricModuleTypeEnum.Sagem, 0);
                        break;
                    // FaceAccess, SmartFace, ZKAIPush and DMPCM offer none of Sagem, Suprema or
                    // SecuKey. Each gets only its own members, with codes 7 and 10 to 14 that no
                    // other protocol here uses.
                    case ProtocolTypeEnum.FaceAccess:
                        obj.Add(BiometricModuleTypeEnum.Inttelix, 7);
                        break;
                    case ProtocolTypeEnum.SmartFace:
                        obj.Add(BiometricModuleTypeEnum.ZkMb360FaceAlg7, 10);
                        obj.Add(BiometricModuleTypeEnum.ZkMb360Bio, 11);
                        break;
                    case ProtocolTypeEnum.ZKAIPush:
                        obj.Add(BiometricModuleTypeEnum.ZKAIPushFace, 12);
                        obj.Add(BiometricModuleTypeEnum.ZKAIPushBio, 13);
                        break;
                    case ProtocolTypeEnum.DMPCM:
                        obj.Add(BiometricModuleTypeEnum.ZKInBio, 14);
                        break;
                }
            }
            else if (typeof(T) == typeof(FacialModuleTypeEnum))
            {
                switch (protocol)
                {
                    // Visica at code 0 is the only facial module. PrintPointIII, AccessController
                    // and REPC each get this same one-entry dictionary, and every other protocol
                    // gets an empty one.
                    case ProtocolTypeEnum.PrintPointIII:
                    case ProtocolTypeEnum.AccessController:
                        obj.Add(FacialModuleTypeEnum.Visica, 0);
                        break;
                    case ProtocolTypeEnum.REPC:
                        obj.Add(FacialModuleTypeEnum.Visica, 0);
                        break;
                }
            }
            else if (typeof(T) == typeof(AccessDirectionType))
            {
                switch (protocol)
                {
                    case ProtocolTypeEnum.TerminalCM3:
                        // From here on, the code for each member comes from GetHashCode on the
                        // enum member instead of a literal. An enum's hash code is the hash of its
                        // underlying value, which equals the value itself when the underlying type
                        // is int. The codes therefore follow the numbers declared in the enum
                        // rather than a table written here.
                        obj.Add(AccessDirectionType.Entrance, AccessDirectionType.Entrance.GetHashCode());
                        obj.Add(AccessDirectionType.Exit, AccessDirectionType.Exit.GetHashCode());
                        break;
                    // These five protocols offer only Entrance and Exit, the same two entries that
                    // TerminalCM3 gets above.
                    case ProtocolTypeEnum.FaceAccess:
                    case ProtocolTypeEnum.SmartFace:
                    case ProtocolTypeEnum.CameraIP:
                    case ProtocolTypeEnum.ZKAIPush:
                    case ProtocolTypeEnum.CameraLPR:
                        obj.Add(AccessDirectionType.Entrance, AccessDirectionType.Entrance.GetHashCode());
                        obj.Add(AccessDirectionType.Exit, AccessDirectionType.Exit.GetHashCode());
                        break;
                    // The default label shares this block, so any protocol not named in the two
                    // cases above receives all four directions. That includes protocols listed
                    // nowhere in this switch. This is the only switch in the method where an
                    // unlisted protocol gets a non-empty result.
                    default:
                    case ProtocolTypeEnum.BioPointII:
                    case ProtocolTypeEnum.MicropointXP:
                    case ProtocolTypeEnum.QUABETROCop:
                    case ProtocolTypeEnum.CentralIO:
                    case ProtocolTypeEnum.PrintPointII:
                    case ProtocolTypeEnum.MicropointS:
                    case ProtocolTypeEnum.ConcentradoraCM3:
                    case ProtocolTypeEnum.Miniprint:
                    case ProtocolTypeEnum.PrintPointIII:
                    case ProtocolTypeEnum.DMPCM:
                    case ProtocolTypeEnum.AccessController:
                        obj.Add(AccessDirectionType.Both, AccessDirectionType.Both.GetHashCode());
                        obj.Add(AccessDirectionType.Entrance, AccessDirectionType.Entrance.GetHashCode());
                        obj.Add(AccessDirectionType.Exit, AccessDirectionType.Exit.GetHashCode());
                        obj.Add(AccessDirectionType.SameOfInquiry, AccessDirectionType.SameOfInquiry.GetHashCode());
                        break;
                }
            }
            else if (typeof(T) == typeof(LanguageTypeEnum))
            {
                // Only FaceAccess and SmartFace have a language list, with Portuguese and English
                // coded by their enum values.
                switch (protocol)
                {
                    case ProtocolTypeEnum.FaceAccess:
                    case ProtocolTypeEnum.SmartFace:
                        obj.Add(LanguageTypeEnum.Portuguese, LanguageTypeEnum.Portuguese.GetHashCode());
                        obj.Add(LanguageTypeEnum.English, LanguageTypeEnum.English.GetHashCode());
                        break;
                }
            }
            else if (typeof(T) == typeof(SettingPhotoTypeEnum))
            {
                // Photo settings likewise exist only for FaceAccess and SmartFace, and all three
                // members are coded by their enum values.
                switch (protocol)
                {
                    case ProtocolTypeEnum.FaceAccess:
                    case ProtocolTypeEnum.SmartFace:
                        obj.Add(SettingPhotoTypeEnum.NoPhoto, SettingPhotoTypeEnum.NoPhoto.GetHashCode());
                        obj.Add(SettingPhotoTypeEnum.Registered, SettingPhotoTypeEnum.Registered.GetHashCode());
                        obj.Add(SettingPhotoTypeEnum.Realtime, SettingPhotoTypeEnum.Realtime.GetHashCode());
                        break;
                }
            }
            else if (typeof(T) == typeof(VerificationModeTypeEnum))
            {
                switch (protocol)
                {
                    case ProtocolTypeEnum.FaceAccess:
                    case ProtocolTypeEnum.SmartFace:
                        obj.Add(VerificationModeTypeEnum.FaceOrCardOrPassword, VerificationModeTypeEnum.FaceOrCardOrPassword.GetHashCode());
                        obj.Add(VerificationModeTypeEnum.OnlyFace, VerificationModeTypeEnum.OnlyFace.GetHashCode());
                        obj.Add(VerificationModeTypeEnum.FaceAndCard, VerificationModeTypeEnum.FaceAndCard.GetHashCode());
                        obj.Add(VerificationModeTypeEnum.FaceAndPassword, VerificationModeTypeEnum.FaceAndPassword.GetHashCode());
                        obj.Add(VerificationModeTypeEnum.FaceAndCardAndPassword, VerificationModeTypeEnum.FaceAndCardAndPassword.GetHashCode());
                        break;
                    // These thirteen protocols receive exactly the same five entries as FaceAccess
                    // and SmartFace. A protocol named in neither group, such as REPC or Miniprint,
                    // gets an empty dictionary.
                    case ProtocolTypeEnum.BioPointII:
                    case ProtocolTypeEnum.MicropointIP:
                    case ProtocolTypeEnum.MicropointXP:
                    case ProtocolTypeEnum.QUABETROCop:
                    case ProtocolTypeEnum.CentralIO:
                    case ProtocolTypeEnum.PrintPointII:
                    case ProtocolTypeEnum.TerminalCM3:
                    case ProtocolTypeEnum.MicropointS:
                    case ProtocolTypeEnum.BioPointK:
                    case ProtocolTypeEnum.ConcentradoraCM3:
                    case ProtocolTypeEnum.PrintPointIII:
                    case ProtocolTypeEnum.DMPCM:
                    case ProtocolTypeEnum.AccessController:
                        obj.Add(VerificationModeTypeEnum.FaceOrCardOrPassword, VerificationModeTypeEnum.FaceOrCardOrPassword.GetHashCode());
                        obj.Add(VerificationModeTypeEnum.OnlyFace, VerificationModeTypeEnum.OnlyFace.GetHashCode());
                        obj.Add(VerificationModeTypeEnum.FaceAndCard, VerificationModeTypeEnum.FaceAndCard.GetHashCode());
                        obj.Add(VerificationModeTypeEnum.FaceAndPassword, VerificationModeTypeEnum.FaceAndPassword.GetHashCode());
                        obj.Add(VerificationModeTypeEnum.FaceAndCardAndPassword, VerificationModeTypeEnum.FaceAndCardAndPassword.GetHashCode());
                        break;
                }
            }
            else if (typeof(T) == typeof(DoorSensorTypeEnum))
            {
                switch (protocol)
                {
                    case ProtocolTypeEnum.FaceAccess:
                    case ProtocolTypeEnum.SmartFace:
                        obj.Add(DoorSensorTypeEnum.None, DoorSensorTypeEnum.None.GetHashCode());
                        obj.Add(DoorSensorTypeEnum.NormallyOpen, DoorSensorTypeEnum.NormallyOpen.GetHashCode());
                        obj.Add(DoorSensorTypeEnum.NormallyClosed, DoorSensorTypeEnum.NormallyClosed.GetHashCode());
                        break;
                    // Door sensor types use the same two protocol groups as the verification
                    // modes. Both groups add the same three members None, NormallyOpen and
                    // NormallyClosed, and every other protocol gets no entries.
                    case ProtocolTypeEnum.BioPointII:
                    case ProtocolTypeEnum.MicropointIP:
                    case ProtocolTypeEnum.MicropointXP:
                    case ProtocolTypeEnum.QUABETROCop:
                    case ProtocolTypeEnum.CentralIO:
                    case ProtocolTypeEnum.PrintPointII:
                    case ProtocolTypeEnum.TerminalCM3:
                    case ProtocolTypeEnum.MicropointS:
                    case ProtocolTypeEnum.BioPointK:
                    case ProtocolTypeEnum.ConcentradoraCM3:
                    case ProtocolTypeEnum.PrintPointIII:
                    case ProtocolTypeEnum.DMPCM:
                    case ProtocolTypeEnum.AccessController:
                        obj.Add(DoorSensorTypeEnum.None, DoorSensorTypeEnum.None.GetHashCode());
                        obj.Add(DoorSensorTypeEnum.NormallyOpen, DoorSensorTypeEnum.NormallyOpen.GetHashCode());
                        obj.Add(DoorSensorTypeEnum.NormallyClosed, DoorSensorTypeEnum.NormallyClosed.GetHashCode());
                        break;
                }
            }

            // Returning the dynamic value converts it back to Dictionary<T, int> at run time.
            // Since obj was created as exactly that type, the conversion succeeds. Callers receive
            // an empty dictionary when T matches no branch or the protocol has no case in that
            // branch.
            return obj;
        }
    }
}
