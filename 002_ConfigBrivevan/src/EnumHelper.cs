// EnumHelper is the name the dialogs use for 010's EnumResourceHelper (GetLocalizedNames /
// ParseLocalizedName over the "{EnumType}_{Member}" texts of JaltaRenSharedTypesStrings).
global using EnumHelper = JaltaRen.SharedTypes.Helper.EnumResourceHelper;
