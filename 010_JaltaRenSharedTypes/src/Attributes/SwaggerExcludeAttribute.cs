/*
 * Attribute that carries one HTTP verb string, set through its only constructor.
 */
using System;

namespace JaltaRen.SharedTypes.Attributes {
    public class SwaggerExcludeAttribute : Attribute {
        public string HttpVerb { get; set; }

        public SwaggerExcludeAttribute(string httpVerb) {
            HttpVerb = httpVerb;
        }
    }
}
