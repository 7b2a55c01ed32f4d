/*
 * Plain face record: a face string with PIS, code, person CPF and responsible CPF, all settable
 * strings.
 */
namespace JaltaRen.Communication.Messages.ValueObject
{
    public class FaceVO
    {
        public string PIS { get; set; }
        public string Face { get; set; }
        public string ResponsavelCPF { get; set; }
        public string Code { get; set; }
        public string Cpf { get; set; }
    }
}
