/*
 * Empty marker attribute that holds no data, so only where it is applied matters.
 */
using System;

namespace JaltaRen.SharedTypes.Enums
{
    public class SwaggerHiddenEnum : Attribute
    {
        public SwaggerHiddenEnum() { }
    }
}
