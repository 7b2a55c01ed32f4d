/*
 * Command-line entry point that enrolls a fingerprint and saves the template to proveu_fir.txt
 * beside the executable. args[0] is the badge number and must parse as int; args[1] is the reader
 * model. Both are passed to CadastradorVrd, and StrFir is written in ISO-8859-1 only when it is
 * non-empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Cadastrador
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                if (args.Count() < 2)
                {
                    System.Windows.Forms.MessageBox.Show("Parâmetros inválidos.");
                    return;
                }

                int idBiometrico;
                if (!int.TryParse(args[0], out idBiometrico))
                {
                    // The rejected argument is shown left-padded with zeros to 16 characters, e.g.
                    // 12A becomes 000000000000012A.
                    System.Windows.Forms.MessageBox.Show("Crachá inválido: " + args[0].PadLeft(16, '0'));
                    return;
                }

                string nomeArquivo = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                nomeArquivo += @"\proveu_fir.txt";
                // Deleting the old file first means a failed enrollment leaves no file behind, so
                // no stale template remains.
                if (System.IO.File.Exists(nomeArquivo))
                    System.IO.File.Delete(nomeArquivo);


                //Cadastro
                CadastradorVrd cadastro = new CadastradorVrd();
                cadastro.Modelo = args[1];
                cadastro.CadastrarDig(idBiometrico);

                if (!string.IsNullOrEmpty(cadastro.StrFir))
                {
                    string[] cadastroes = new string[1];
                    cadastroes[0] = cadastro.StrFir;

                    Encoding iso = Encoding.GetEncoding("ISO-8859-1");
                    //guarda o cadastro em txt
                    System.IO.File.WriteAllText(nomeArquivo, cadastro.StrFir, iso);
                }
                cadastro = null;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erro ao cadastrar digital: " + ex.Message);
            }
        }
    }
}
