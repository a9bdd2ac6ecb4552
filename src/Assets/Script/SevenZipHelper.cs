/// <summary>
/// Unpacks a downloaded resource package (7-Zip LZMA). A desktop run loads everything from the
/// Resources folder and downloads no package, so there is nothing to unpack: Decompress reports
/// failure (null), which ResourceLoader shows as an unpack error.
/// </summary>
public class SevenZipHelper
{
    public static byte[] Decompress(byte[] data)
    {
        Debuger.LogError("SevenZipHelper: resource packages are not unpacked on this platform");
        return null;
    }
}
