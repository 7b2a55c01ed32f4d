/*
 * Lets the user pick an image file, posts it to an HTTP service at the address given at
 * construction, and shows the returned template or error text. The dialog handler stores the path
 * and file name in fields that the convert handler reads, so a file must be chosen before
 * converting.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO;

namespace ConfigBrivevan
{
    public partial class FormConvertImageToTemplateVisica : Form
    {
        private string _ip;
        private string _filePath;
        private string _fileName;

        public FormConvertImageToTemplateVisica(string ip)
        {
            // _ip becomes the host part of the request URL on port 8080.
            _ip = ip;
            InitializeComponent();
        }

        private void btnOpenExplorer_Click(object sender, EventArgs e)
        {
            openFileDialog.Multiselect = true;
            openFileDialog.Title = "Selecionar Imagem";
            openFileDialog.Filter = "Images (*.BMP;*.JPG;*.GIF,*.PNG,*.TIFF)|*.BMP;*.JPG;*.GIF;*.PNG;*.TIFF|" + "All files (*.*)|*.*";
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            // FilterIndex is 1-based, so 2 preselects "All files".
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.ReadOnlyChecked = true;
            openFileDialog.ShowReadOnly = true;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // SafeFileName is the name without folders and is sent as the multipart file name.
            // With Multiselect on, only the first chosen file is kept.
            txtImagemPath.Text = openFileDialog.FileName;
            _filePath = openFileDialog.FileName;
            _fileName = openFileDialog.SafeFileName;
        }

        /// <summary>
        /// Without a prior selection _filePath is null and File.OpenRead throws. Exceptions
        /// from this async void handler are caught and their message is shown in the result box.
        /// </summary>
        private async void btnConvert_Click(object sender, EventArgs e)
        {
            txtResult.Text = string.Empty;
            txtResult.Text = "Aguarde...";

            string template = string.Empty;
            try
            {
                using (MultipartFormDataContent multipartFormContent = new MultipartFormDataContent())
                {
                    StreamContent fileStreamContent = new StreamContent(File.OpenRead(_filePath));
                    // Every file is labelled image/jpg whatever its extension.
                    fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("image/jpg");
                    multipartFormContent.Add(fileStreamContent, "file", _fileName);

                    HttpClient httpClient = new HttpClient();
                    var response = await httpClient.PostAsync($"http://" + _ip + ":8080/api/v1/Smartface/template", multipartFormContent);
                    // A non-success status throws here, so the box shows the exception message
                    // instead of a body.
                    response.EnsureSuccessStatusCode();
                    template = await response.Content.ReadAsStringAsync();
                }

                var result = JsonConvert.DeserializeObject<Result>(template);

                // A template is shown first; otherwise error is shown, and a null error leaves the
                // box empty.
                if (result.template != null) txtResult.Text = result.template;
                else txtResult.Text = result.error;
            }
            catch (Exception ex)
            {
                txtResult.Text = ex.Message;
            }
        }

        /// <summary>
        /// Target for the JSON response body, read through its template and error properties.
        /// </summary>
        private class Result
        {
            public string template { get; set; }
            public string error { get; set; }
        }
    }
}
