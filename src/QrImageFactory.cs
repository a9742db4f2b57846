using System.Windows.Media.Imaging;
using System.Drawing;

/// <summary>
/// Utility class for displayng QR code.
/// </summary>
public static class QrImageFactory
{
    /// <summary>
    /// Generates and returns QR code bitmap for the given text.
    /// </summary>
    public static BitmapImage CreateQrImage(string text)
    {
        QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
        QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(text, QRCoder.QRCodeGenerator.ECCLevel.Q);
        QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
        // Draws 20 pixels per module, black on white, without quiet zone; the icon settings do
        // nothing because no icon is passed.
        var bitmap = qrCode.GetGraphic(20, Color.Black, Color.White, null, 15, 6, false);

        return BoothScreens.ToBitmapImage(bitmap);
    }
}
