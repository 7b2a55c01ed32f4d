/*
 * Empty attribute with no data; only its presence on a target can be checked.
 */
using System;

namespace JaltaRen.SharedTypes.Enums
{
    public class HiddenEnum : Attribute
    {
        public HiddenEnum() { }
    }
}
