using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Brirobex.Inuit.Suite.Portable.Uploader
{
    /// <summary>
    ///     Uploads log files to an Inuit endpoint.
    /// </summary>
    internal class HttpUploader : IHttpUploader
    {
        private readonly HttpClient _httpClient = new HttpClient();
        private readonly string _logUri;

        /// <summary>
        ///     Initializes a new instance of the HttpUploader class.
        /// </summary>
        /// <param name="baseUrl">baseUrl</param>
        /// <param name="applicationKey">applicationKey</param>
        public HttpUploader(string baseUrl, string applicationKey)
        {
            if (string.IsNullOrEmpty(baseUrl))
                throw new ArgumentNullException(nameof(baseUrl));
            if (string.IsNullOrEmpty(applicationKey))
                throw new ArgumentNullException(nameof(applicationKey));

            // new Uri throws UriFormatException when baseUrl is malformed or relative.
            _httpClient.BaseAddress = new Uri(baseUrl);
            // Relative path resolved against BaseAddress; without a trailing slash, the last
            // segment of baseUrl is replaced.
            _logUri = $"log?key={applicationKey}";
        }

        #region IHttpUploader Members

        /// <summary>
        ///     Uploads a batch of data items.
        /// </summary>
        /// <param name="data">Data to upload.</param>
        /// <param name="contentType">Contenttype</param>
        /// <returns>True if the upload succeeded.</returns>
        public async Task<bool> UploadData(System.IO.Stream data, string contentType)
        {
            // Any failure, including network errors, ends as false rather than an exception.
            try
            {
                // The content is not disposed here, so the caller keeps ownership of the data
                // stream.
                StreamContent content = new StreamContent(data);
                content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                var response = await _httpClient.PostAsync(_logUri, content); //always POST
                // A 400 response counts as success, so a rejected batch reports true, as a 2xx
                // does.
                if (!response.IsSuccessStatusCode && (int) response.StatusCode != 400)
                    return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
