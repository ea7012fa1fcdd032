using Pelvitia.Fortran;
using Xunit;

public class CharacterTests
{
    [Fact]
    public void CopyPadsWithBlanks()
    {
        byte[] dest = new byte[5];
        Character.CopyX9(dest, 0, 5, new byte[] { (byte)'a', (byte)'b' }, 0, 2);
        Assert.Equal("ab   ", System.Text.Encoding.ASCII.GetString(dest));
    }
}
