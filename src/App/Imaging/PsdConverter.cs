namespace App.Imaging
{
    using Aspose.PSD;
    using Aspose.PSD.FileFormats.Psd;
    using Aspose.PSD.ImageOptions;

    public class PsdConverter
    {
        public void ConvertPsdToJpeg(string PsdFilePath,string TakeFilePath)
        {
            try
            {
                // Load the PSD image
                using (var image = (PsdImage)Image.Load(PsdFilePath))
                {
                    // Set JpegOptions
                    JpegOptions exportOptions = new JpegOptions();
                    exportOptions.Quality = 80;
                    exportOptions.JpegLsAllowedLossyError = 10;
                    // Save JPG
                    image.Save(TakeFilePath, exportOptions);
                }
            }
            catch
            {
            }
        }
    }
}
