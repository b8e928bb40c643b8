// The app's string decoder: each method reads its base64 argument as UTF-8 after XOR-ing the first byte with its own key.
using System;
using System.Text;

public static class StringDecryptor
{
    /// <summary>
    /// 解码：base64 → 首字节异或密钥 → UTF-8；非 base64 的参数原样返回
    /// </summary>
    public static string Decode(string s, int key)
    {
        if (string.IsNullOrEmpty(s))
        {
            return "";
        }
        byte[] bytes;
        try
        {
            bytes = Convert.FromBase64String(s);
        }
        catch (FormatException)
        {
            return s;
        }
        if (bytes.Length == 0)
        {
            return s;
        }
        bytes[0] ^= (byte)key;
        return Encoding.UTF8.GetString(bytes);
    }

    public static string bty(string s) { return Decode(s, 0xCD); }
    public static string btz(string s) { return Decode(s, 0x00); }
    public static string bua(string s) { return Decode(s, 0x00); }
    public static string bud(string s) { return Decode(s, 0x6E); }
    public static string bue(string s) { return Decode(s, 0x00); }
    public static string buf(string s) { return Decode(s, 0xFD); }
    public static string bug(string s) { return Decode(s, 0x1E); }
    public static string buh(string s) { return Decode(s, 0x00); }
    public static string bui(string s) { return Decode(s, 0x00); }
    public static string bul(string s) { return Decode(s, 0xE6); }
    public static string bum(string s) { return Decode(s, 0x00); }
    public static string bun(string s) { return Decode(s, 0x23); }
    public static string buo(string s) { return Decode(s, 0x12); }
    public static string bup(string s) { return Decode(s, 0x00); }
    public static string buq(string s) { return Decode(s, 0x43); }
    public static string bur(string s) { return Decode(s, 0x00); }
    public static string bus(string s) { return Decode(s, 0x68); }
    public static string but(string s) { return s; }
    public static string buu(string s) { return Decode(s, 0x65); }
    public static string buv(string s) { return s; }
    public static string buw(string s) { return s; }
    public static string bux(string s) { return Decode(s, 0xBE); }
    public static string buy(string s) { return s; }
    public static string buz(string s) { return Decode(s, 0xF9); }
    public static string bva(string s) { return Decode(s, 0xBC); }
    public static string bvb(string s) { return s; }
    public static string bvc(string s) { return s == "type" ? s : Decode(s, 0x75); }
    public static string bvd(string s) { return s; }
    public static string bvr(string s) { return Decode(s, 0x09); }
    public static string bvs(string s) { return Decode(s, 0x00); }
    public static string bvt(string s) { return Decode(s, 0x00); }
    public static string bvu(string s) { return Decode(s, 0x00); }
    public static string bvv(string s) { return Decode(s, 0x00); }
    public static string bvy(string s) { return Decode(s, 0xFE); }
    public static string bwa(string s) { return Decode(s, 0x00); }
    public static string bwb(string s) { return Decode(s, 0x71); }
    public static string bwc(string s) { return Decode(s, 0x69); }
    public static string bwd(string s) { return Decode(s, 0x1A); }
    public static string bwu(string s) { return Decode(s, 0xFB); }
    public static string bwv(string s) { return Decode(s, 0xC5); }
    public static string bww(string s) { return Decode(s, 0x00); }
    public static string bwx(string s) { return Decode(s, 0x00); }
    public static string bwz(string s) { return Decode(s, 0x00); }
    public static string bxa(string s) { return Decode(s, 0xA1); }
    public static string bxb(string s) { return Decode(s, 0x00); }
    public static string bxc(string s) { return Decode(s, 0x00); }
    public static string bxd(string s) { return Decode(s, 0x00); }
    public static string bxe(string s) { return Decode(s, 0x00); }
    public static string bxf(string s) { return Decode(s, 0x00); }
    public static string bxg(string s) { return Decode(s, 0xF4); }
    public static string bxh(string s) { return Decode(s, 0x68); }
    public static string bxi(string s) { return Decode(s, 0x6A); }
    public static string bxj(string s) { return Decode(s, 0x00); }
    public static string bxk(string s) { return Decode(s, 0x75); }
    public static string bxt(string s) { return Decode(s, 0x13); }
    public static string bxv(string s) { return Decode(s, 0xC8); }
    public static string bxx(string s) { return Decode(s, 0x21); }
    public static string bxy(string s) { return Decode(s, 0x62); }
    public static string bxz(string s) { return Decode(s, 0x00); }
    public static string bya(string s) { return Decode(s, 0x00); }
    public static string byb(string s) { return Decode(s, 0x00); }
    public static string byc(string s) { return Decode(s, 0x00); }
    public static string byd(string s) { return Decode(s, 0x00); }
    public static string bye(string s) { return Decode(s, 0x00); }
    public static string byf(string s) { return Decode(s, 0x7A); }
    public static string byg(string s) { return Decode(s, 0x00); }
    public static string byh(string s) { return Decode(s, 0x7B); }
    public static string byi(string s) { return Decode(s, 0x00); }
    public static string byj(string s) { return Decode(s, 0x9B); }
    public static string byk(string s) { return Decode(s, 0x84); }
    public static string byl(string s) { return Decode(s, 0xC1); }
    public static string bzb(string s) { return Decode(s, 0x04); }
    public static string bzc(string s) { return Decode(s, 0x14); }
    public static string bzd(string s) { return Decode(s, 0x00); }
    public static string bze(string s) { return Decode(s, 0x00); }
    public static string bzf(string s) { return Decode(s, 0x00); }
    public static string bzg(string s) { return Decode(s, 0x00); }
    public static string bzh(string s) { return Decode(s, 0x00); }
    public static string bzi(string s) { return Decode(s, 0x00); }
    public static string bzj(string s) { return Decode(s, 0x00); }
    public static string bzk(string s) { return Decode(s, 0x2A); }
    public static string bzl(string s) { return Decode(s, 0x00); }
    public static string bzm(string s) { return Decode(s, 0xA9); }
    public static string bzn(string s) { return Decode(s, 0x44); }
    public static string bzo(string s) { return Decode(s, 0x82); }
    public static string bzp(string s) { return Decode(s, 0xBC); }
    public static string caf(string s) { return Decode(s, 0x0B); }
    public static string cag(string s) { return Decode(s, 0xF9); }
    public static string cah(string s) { return Decode(s, 0x00); }
    public static string cai(string s) { return Decode(s, 0x00); }
    public static string caj(string s) { return Decode(s, 0x00); }
    public static string cak(string s) { return Decode(s, 0x00); }
    public static string cal(string s) { return Decode(s, 0x00); }
    public static string cam(string s) { return Decode(s, 0x00); }
    public static string can(string s) { return Decode(s, 0x9D); }
    public static string cao(string s) { return Decode(s, 0x5E); }
    public static string cap(string s) { return Decode(s, 0x00); }
    public static string caq(string s) { return Decode(s, 0x4C); }
    public static string car(string s) { return Decode(s, 0x23); }
    public static string cas(string s) { return Decode(s, 0x3B); }
    public static string cat(string s) { return Decode(s, 0x9D); }
    public static string DecryptCalcText(string s) { return Token(s, 0x00); }
    public static string DecryptCallbackText(string s) { return Token(s, 0x3E); }
    public static string DecryptCopyText(string s) { return Token(s, 0x00); }
    public static string DecryptDecimalText(string s) { return Token(s, 0x00); }
    public static string DecryptDefaultText(string s) { return Token(s, 0xFB); }
    public static string DecryptDialogText(string s) { return Token(s, 0x00); }
    public static string DecryptLicenseText(string s) { return Token(s, 0x00); }
    public static string DecryptLoadText(string s) { return Token(s, 0xDB); }
    public static string DecryptSafetyText(string s) { return Token(s, 0x00); }
    public static string DecryptSaveText(string s) { return Token(s, 0x2F); }
    public static string DecryptSceneName(string s) { return Token(s, 0x00); }
    public static string DecryptStartText(string s) { return Token(s, 0x6C); }
    public static string DecryptStringWithKey11(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey111(string s) { return Decode(s, 0x2D); }
    public static string DecryptStringWithKey113(string s) { return Decode(s, 0xD4); }
    public static string DecryptStringWithKey120(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey125(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey126(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey128(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey130Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey132Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey145(string s) { return Decode(s, 0xE7); }
    public static string DecryptStringWithKey148(string s) { return Decode(s, 0x26); }
    public static string DecryptStringWithKey156(string s) { return Decode(s, 0x75); }
    public static string DecryptStringWithKey16(string s) { return Decode(s, 0x51); }
    public static string DecryptStringWithKey161(string s) { return Decode(s, 0x90); }
    public static string DecryptStringWithKey161Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey16Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey176(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey183(string s) { return Decode(s, 0xB7); }
    public static string DecryptStringWithKey195(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey201(string s) { return Decode(s, 0x6A); }
    public static string DecryptStringWithKey217(string s) { return Decode(s, 0x92); }
    public static string DecryptStringWithKey217Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey217Third(string s) { return Decode(s, 0x50); }
    public static string DecryptStringWithKey219(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey22(string s) { return Decode(s, 0x4D); }
    public static string DecryptStringWithKey226(string s) { return Decode(s, 0x02); }
    public static string DecryptStringWithKey227(string s) { return Decode(s, 0x75); }
    public static string DecryptStringWithKey229Second(string s) { return Decode(s, 0x1F); }
    public static string DecryptStringWithKey23(string s) { return Decode(s, 0x95); }
    public static string DecryptStringWithKey236(string s) { return Decode(s, 0xDE); }
    public static string DecryptStringWithKey24(string s) { return Decode(s, 0xF5); }
    public static string DecryptStringWithKey241(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey243Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey249Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey26(string s) { return Decode(s, 0x09); }
    public static string DecryptStringWithKey260(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey266(string s) { return Decode(s, 0x47); }
    public static string DecryptStringWithKey268(string s) { return Decode(s, 0xCD); }
    public static string DecryptStringWithKey270Second(string s) { return Decode(s, 0x6C); }
    public static string DecryptStringWithKey271(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey276(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey281(string s) { return Decode(s, 0xA1); }
    public static string DecryptStringWithKey286(string s) { return Decode(s, 0xE5); }
    public static string DecryptStringWithKey288(string s) { return Decode(s, 0x6F); }
    public static string DecryptStringWithKey299(string s) { return Decode(s, 0xBC); }
    public static string DecryptStringWithKey303(string s) { return Decode(s, 0x23); }
    public static string DecryptStringWithKey306(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey317(string s) { return Decode(s, 0xD0); }
    public static string DecryptStringWithKey318(string s) { return Decode(s, 0xA3); }
    public static string DecryptStringWithKey321(string s) { return Decode(s, 0xCE); }
    public static string DecryptStringWithKey329(string s) { return Decode(s, 0xE4); }
    public static string DecryptStringWithKey329Second(string s) { return Decode(s, 0xE4); }
    public static string DecryptStringWithKey337(string s) { return Decode(s, 0x5F); }
    public static string DecryptStringWithKey34(string s) { return Decode(s, 0x3F); }
    public static string DecryptStringWithKey342(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey345(string s) { return Decode(s, 0x15); }
    public static string DecryptStringWithKey35(string s) { return Decode(s, 0x55); }
    public static string DecryptStringWithKey367(string s) { return Decode(s, 0xF9); }
    public static string DecryptStringWithKey368(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey379(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey385(string s) { return Decode(s, 0x2F); }
    public static string DecryptStringWithKey385Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey387(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey394(string s) { return Decode(s, 0x53); }
    public static string DecryptStringWithKey399(string s) { return Decode(s, 0x3B); }
    public static string DecryptStringWithKey408(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey410(string s) { return Decode(s, 0x25); }
    public static string DecryptStringWithKey413(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey417(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey421(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey421Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey428(string s) { return Decode(s, 0x7A); }
    public static string DecryptStringWithKey431(string s) { return Decode(s, 0xE5); }
    public static string DecryptStringWithKey437(string s) { return Decode(s, 0x92); }
    public static string DecryptStringWithKey45(string s) { return Decode(s, 0x95); }
    public static string DecryptStringWithKey454(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey454Third(string s) { return Decode(s, 0x2B); }
    public static string DecryptStringWithKey455Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey456(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey45Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey464(string s) { return Decode(s, 0x32); }
    public static string DecryptStringWithKey468(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey469(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey479(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey488(string s) { return Decode(s, 0x29); }
    public static string DecryptStringWithKey493(string s) { return Decode(s, 0xF5); }
    public static string DecryptStringWithKey49Second(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey49Third(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey506(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey507(string s) { return Decode(s, 0x6D); }
    public static string DecryptStringWithKey56(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey58(string s) { return Decode(s, 0xF9); }
    public static string DecryptStringWithKey7(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey70(string s) { return Decode(s, 0x95); }
    public static string DecryptStringWithKey74(string s) { return Decode(s, 0xB5); }
    public static string DecryptStringWithKey79(string s) { return Decode(s, 0x00); }
    public static string DecryptStringWithKey79Second(string s) { return Decode(s, 0x47); }
    public static string DecryptStringWithKey87(string s) { return Decode(s, 0x0A); }
    public static string DecryptStringWithKey96(string s) { return Decode(s, 0xC8); }
    public static string DecryptStringWithKey96Second(string s) { return Decode(s, 0xC8); }
    public static string DecryptUnitText(string s) { return Token(s, 0x00); }
    public static string DecryptViewText(string s) { return Token(s, 0x00); }
    public static string DecryptWithColorKey(string s) { return Decode(s, 0xCA); }
    public static string DecryptWithKey106(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey114Alt(string s) { return Decode(s, 0x2B); }
    public static string DecryptWithKey122(string s) { return Decode(s, 0xD2); }
    public static string DecryptWithKey122Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey125(string s) { return Decode(s, 0xEC); }
    public static string DecryptWithKey127(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey131(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey132(string s) { return Decode(s, 0x6F); }
    public static string DecryptWithKey137(string s) { return Decode(s, 0xA3); }
    public static string DecryptWithKey137Alt(string s) { return Decode(s, 0xA3); }
    public static string DecryptWithKey140(string s) { return Decode(s, 0xE6); }
    public static string DecryptWithKey149(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey149Alt(string s) { return Decode(s, 0x9F); }
    public static string DecryptWithKey151(string s) { return Decode(s, 0x27); }
    public static string DecryptWithKey151Alt2(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey151Alt3(string s) { return Decode(s, 0x27); }
    public static string DecryptWithKey152(string s) { return Decode(s, 0x11); }
    public static string DecryptWithKey160(string s) { return Decode(s, 0x3F); }
    public static string DecryptWithKey165(string s) { return Decode(s, 0xFB); }
    public static string DecryptWithKey178(string s) { return Decode(s, 0x68); }
    public static string DecryptWithKey179(string s) { return Decode(s, 0x17); }
    public static string DecryptWithKey182(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey188(string s) { return Decode(s, 0xD5); }
    public static string DecryptWithKey189(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey189Alt(string s) { return Decode(s, 0x50); }
    public static string DecryptWithKey193(string s) { return Decode(s, 0x14); }
    public static string DecryptWithKey195(string s) { return Decode(s, 0x29); }
    public static string DecryptWithKey195Alt(string s) { return Decode(s, 0x29); }
    public static string DecryptWithKey199(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey2(string s) { return Decode(s, 0x75); }
    public static string DecryptWithKey203(string s) { return Decode(s, 0xCC); }
    public static string DecryptWithKey204(string s) { return Decode(s, 0x84); }
    public static string DecryptWithKey204Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey205(string s) { return Decode(s, 0x37); }
    public static string DecryptWithKey209(string s) { return Decode(s, 0xB0); }
    public static string DecryptWithKey210(string s) { return Decode(s, 0xA5); }
    public static string DecryptWithKey210Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey211(string s) { return Decode(s, 0x0D); }
    public static string DecryptWithKey211Alt(string s) { return Decode(s, 0x0D); }
    public static string DecryptWithKey218(string s) { return Decode(s, 0x51); }
    public static string DecryptWithKey219(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey220(string s) { return Decode(s, 0x3F); }
    public static string DecryptWithKey224(string s) { return Decode(s, 0x41); }
    public static string DecryptWithKey230(string s) { return Decode(s, 0x6F); }
    public static string DecryptWithKey230Alt(string s) { return Decode(s, 0x6F); }
    public static string DecryptWithKey231(string s) { return Decode(s, 0xA9); }
    public static string DecryptWithKey235(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey24(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey240(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey249(string s) { return Decode(s, 0x33); }
    public static string DecryptWithKey24Alt(string s) { return Decode(s, 0xF5); }
    public static string DecryptWithKey254(string s) { return Decode(s, 0xDE); }
    public static string DecryptWithKey255(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey26(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey261(string s) { return Decode(s, 0x20); }
    public static string DecryptWithKey262(string s) { return Decode(s, 0xC8); }
    public static string DecryptWithKey267(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey269(string s) { return Decode(s, 0xD8); }
    public static string DecryptWithKey272(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey272Alt(string s) { return Decode(s, 0x20); }
    public static string DecryptWithKey272Alt2(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey275(string s) { return Decode(s, 0x44); }
    public static string DecryptWithKey276(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey276Alt(string s) { return Decode(s, 0x07); }
    public static string DecryptWithKey276Alt2(string s) { return Decode(s, 0x07); }
    public static string DecryptWithKey276Alt3(string s) { return Decode(s, 0x07); }
    public static string DecryptWithKey278(string s) { return Decode(s, 0x75); }
    public static string DecryptWithKey28(string s) { return Decode(s, 0x48); }
    public static string DecryptWithKey280(string s) { return Decode(s, 0x4C); }
    public static string DecryptWithKey280Alt(string s) { return Decode(s, 0x4C); }
    public static string DecryptWithKey281(string s) { return Decode(s, 0xA1); }
    public static string DecryptWithKey283(string s) { return Decode(s, 0x61); }
    public static string DecryptWithKey284(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey299(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey309(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey31(string s) { return Decode(s, 0x6C); }
    public static string DecryptWithKey313(string s) { return Decode(s, 0x20); }
    public static string DecryptWithKey321(string s) { return Decode(s, 0xCE); }
    public static string DecryptWithKey329(string s) { return Decode(s, 0xE4); }
    public static string DecryptWithKey33(string s) { return Decode(s, 0x20); }
    public static string DecryptWithKey331(string s) { return Decode(s, 0x6A); }
    public static string DecryptWithKey337(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey341(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey344(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey344Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey347(string s) { return Decode(s, 0x4F); }
    public static string DecryptWithKey347Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey353(string s) { return Decode(s, 0xB3); }
    public static string DecryptWithKey353Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey355(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey360(string s) { return Decode(s, 0xC9); }
    public static string DecryptWithKey364(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey365(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey367(string s) { return Decode(s, 0x68); }
    public static string DecryptWithKey369(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey369Alt(string s) { return Decode(s, 0x43); }
    public static string DecryptWithKey373(string s) { return Decode(s, 0x61); }
    public static string DecryptWithKey373Alt(string s) { return Decode(s, 0x61); }
    public static string DecryptWithKey375(string s) { return Decode(s, 0xF6); }
    public static string DecryptWithKey378(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey379(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey38(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey384(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey384Alt(string s) { return Decode(s, 0xD1); }
    public static string DecryptWithKey385(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey385Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey386(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey387(string s) { return Decode(s, 0x64); }
    public static string DecryptWithKey391(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey391Alt(string s) { return Decode(s, 0x96); }
    public static string DecryptWithKey396(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey399(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey407(string s) { return Decode(s, 0x6B); }
    public static string DecryptWithKey408(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey415(string s) { return Decode(s, 0xAA); }
    public static string DecryptWithKey418(string s) { return Decode(s, 0x98); }
    public static string DecryptWithKey42(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey421(string s) { return Decode(s, 0x12); }
    public static string DecryptWithKey426(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey43(string s) { return Decode(s, 0xD5); }
    public static string DecryptWithKey436(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey437(string s) { return Decode(s, 0x92); }
    public static string DecryptWithKey438(string s) { return Decode(s, 0x3D); }
    public static string DecryptWithKey442(string s) { return Decode(s, 0x1E); }
    public static string DecryptWithKey445(string s) { return Decode(s, 0x67); }
    public static string DecryptWithKey45(string s) { return Decode(s, 0x95); }
    public static string DecryptWithKey450(string s) { return Decode(s, 0x4C); }
    public static string DecryptWithKey451(string s) { return Decode(s, 0x58); }
    public static string DecryptWithKey451Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey454(string s) { return Decode(s, 0x2B); }
    public static string DecryptWithKey456(string s) { return Decode(s, 0x9E); }
    public static string DecryptWithKey456Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey462(string s) { return Decode(s, 0x70); }
    public static string DecryptWithKey467(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey467Alt(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey468(string s) { return Decode(s, 0xC8); }
    public static string DecryptWithKey473(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey476(string s) { return Decode(s, 0x44); }
    public static string DecryptWithKey480(string s) { return Decode(s, 0xC5); }
    public static string DecryptWithKey482(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey486(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey487(string s) { return Decode(s, 0x8C); }
    public static string DecryptWithKey489(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey489Alt(string s) { return Decode(s, 0x1D); }
    public static string DecryptWithKey49(string s) { return Decode(s, 0x9F); }
    public static string DecryptWithKey491(string s) { return Decode(s, 0xC5); }
    public static string DecryptWithKey494(string s) { return s; }
    public static string DecryptWithKey495(string s) { return Decode(s, 0x6C); }
    public static string DecryptWithKey496(string s) { return Decode(s, 0xD5); }
    public static string DecryptWithKey498(string s) { return Decode(s, 0xD2); }
    public static string DecryptWithKey4Alt(string s) { return Decode(s, 0x14); }
    public static string DecryptWithKey50(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey504(string s) { return Decode(s, 0x41); }
    public static string DecryptWithKey504Alt(string s) { return Decode(s, 0x41); }
    public static string DecryptWithKey505(string s) { return Decode(s, 0x10); }
    public static string DecryptWithKey506(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey510(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey511(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey54(string s) { return Decode(s, 0x9E); }
    public static string DecryptWithKey54Alt(string s) { return Decode(s, 0x9E); }
    public static string DecryptWithKey55(string s) { return Decode(s, 0xD3); }
    public static string DecryptWithKey56(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey63(string s) { return Decode(s, 0x93); }
    public static string DecryptWithKey65(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey68(string s) { return Decode(s, 0x04); }
    public static string DecryptWithKey7(string s) { return Decode(s, 0x60); }
    public static string DecryptWithKey74(string s) { return Decode(s, 0xB5); }
    public static string DecryptWithKey79(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey80(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey83(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey86(string s) { return Decode(s, 0xC9); }
    public static string DecryptWithKey90(string s) { return Decode(s, 0x23); }
    public static string DecryptWithKey91(string s) { return Decode(s, 0x00); }
    public static string DecryptWithKey95(string s) { return Decode(s, 0x00); }
    public static string DecryptWithPaddingKey(string s) { return Decode(s, 0x19); }
    public static string DecryptWithSizeKey(string s) { return Decode(s, 0xF9); }
    public static string DecryptWithTagKey(string s) { return Decode(s, 0x00); }
    public static string DecryptWithUrlKey(string s) { return Decode(s, 0x4D); }
    public static string dnx(string s) { return Decode(s, 0x30); }
    public static string dny(string s) { return Decode(s, 0xA7); }
    public static string ForDecimal(string s) { return Decode(s, 0x00); }
    public static string ForExit(string s) { return Decode(s, 0x81); }
    public static string ForLoad(string s) { return Decode(s, 0x47); }
    public static string ForNavigation(string s) { return Decode(s, 0x8A); }
    public static string ForRegistration(string s) { return Decode(s, 0x65); }
    public static string ForReset(string s) { return Decode(s, 0x39); }
    public static string ForSafetyFactor(string s) { return Decode(s, 0x00); }
    public static string ForSave(string s) { return Decode(s, 0x39); }
    public static string ForScene(string s) { return Decode(s, 0x00); }
    public static string ForShape(string s) { return Decode(s, 0x45); }
    public static string ForStartup(string s) { return Decode(s, 0xD9); }
    public static string ReadText117C(string s) { return Decode(s, 0x00); }
    public static string ReadText183(string s) { return Decode(s, 0xB7); }
    public static string ReadText216B(string s) { return Decode(s, 0x9B); }
    public static string ReadText256(string s) { return Decode(s, 0xAC); }
    public static string ReadText313B(string s) { return Decode(s, 0x30); }
    public static string ReadText325B(string s) { return Decode(s, 0x00); }
    public static string ReadText325C(string s) { return Decode(s, 0x00); }
    public static string ReadText444(string s) { return Decode(s, 0xDB); }
    public static string ResolveText0(string s) { return Decode(s, 0x36); }
    public static string ResolveText02(string s) { return Decode(s, 0x36); }
    public static string ResolveText102(string s) { return Decode(s, 0x00); }
    public static string ResolveText107(string s) { return Decode(s, 0x80); }
    public static string ResolveText1092(string s) { return Decode(s, 0xF1); }
    public static string ResolveText110(string s) { return Decode(s, 0x00); }
    public static string ResolveText112(string s) { return Decode(s, 0x6D); }
    public static string ResolveText12(string s) { return Decode(s, 0x48); }
    public static string ResolveText121(string s) { return Decode(s, 0xE8); }
    public static string ResolveText131(string s) { return Decode(s, 0xF5); }
    public static string ResolveText134(string s) { return Decode(s, 0x00); }
    public static string ResolveText138(string s) { return Decode(s, 0x4A); }
    public static string ResolveText144(string s) { return Decode(s, 0x50); }
    public static string ResolveText149(string s) { return Decode(s, 0x9F); }
    public static string ResolveText15(string s) { return Decode(s, 0xA0); }
    public static string ResolveText150(string s) { return Decode(s, 0x2F); }
    public static string ResolveText150Copy2(string s) { return Decode(s, 0x2F); }
    public static string ResolveText152(string s) { return Decode(s, 0x00); }
    public static string ResolveText153(string s) { return Decode(s, 0xF4); }
    public static string ResolveText153Copy2(string s) { return Decode(s, 0x00); }
    public static string ResolveText154(string s) { return Decode(s, 0x00); }
    public static string ResolveText156(string s) { return Decode(s, 0x75); }
    public static string ResolveText15Copy2(string s) { return s; }
    public static string ResolveText160(string s) { return Decode(s, 0x00); }
    public static string ResolveText166(string s) { return Decode(s, 0x92); }
    public static string ResolveText168(string s) { return Decode(s, 0xD9); }
    public static string ResolveText17(string s) { return Decode(s, 0x1A); }
    public static string ResolveText172(string s) { return Decode(s, 0xB9); }
    public static string ResolveText173(string s) { return Decode(s, 0x00); }
    public static string ResolveText178(string s) { return Decode(s, 0x00); }
    public static string ResolveText181(string s) { return Decode(s, 0x00); }
    public static string ResolveText186(string s) { return Decode(s, 0x92); }
    public static string ResolveText188(string s) { return Decode(s, 0x00); }
    public static string ResolveText19(string s) { return Decode(s, 0x00); }
    public static string ResolveText1902(string s) { return Decode(s, 0x00); }
    public static string ResolveText191(string s) { return Decode(s, 0x5F); }
    public static string ResolveText192(string s) { return Decode(s, 0x00); }
    public static string ResolveText199(string s) { return Decode(s, 0x00); }
    public static string ResolveText199Alt(string s) { return Decode(s, 0x00); }
    public static string ResolveText20(string s) { return Decode(s, 0x31); }
    public static string ResolveText206(string s) { return Decode(s, 0x00); }
    public static string ResolveText207(string s) { return Decode(s, 0x00); }
    public static string ResolveText213(string s) { return Decode(s, 0x00); }
    public static string ResolveText215(string s) { return Decode(s, 0x00); }
    public static string ResolveText216Copy2(string s) { return s; }
    public static string ResolveText217(string s) { return Decode(s, 0x92); }
    public static string ResolveText218(string s) { return Decode(s, 0x51); }
    public static string ResolveText219(string s) { return Decode(s, 0xB9); }
    public static string ResolveText222(string s) { return Decode(s, 0x4D); }
    public static string ResolveText23(string s) { return Decode(s, 0x95); }
    public static string ResolveText232(string s) { return Decode(s, 0x00); }
    public static string ResolveText234(string s) { return Decode(s, 0x00); }
    public static string ResolveText2342(string s) { return Decode(s, 0x04); }
    public static string ResolveText238(string s) { return Decode(s, 0xA5); }
    public static string ResolveText239(string s) { return Decode(s, 0x00); }
    public static string ResolveText246(string s) { return Decode(s, 0x00); }
    public static string ResolveText253(string s) { return Decode(s, 0xA4); }
    public static string ResolveText254Copy2(string s) { return Decode(s, 0x00); }
    public static string ResolveText255(string s) { return Decode(s, 0x00); }
    public static string ResolveText259(string s) { return Decode(s, 0x00); }
    public static string ResolveText26(string s) { return Decode(s, 0x09); }
    public static string ResolveText261Copy2(string s) { return Decode(s, 0xE5); }
    public static string ResolveText263(string s) { return Decode(s, 0xE1); }
    public static string ResolveText26Copy2(string s) { return Decode(s, 0x00); }
    public static string ResolveText272(string s) { return Decode(s, 0x00); }
    public static string ResolveText2732(string s) { return Decode(s, 0x00); }
    public static string ResolveText275(string s) { return Decode(s, 0x00); }
    public static string ResolveText275Alt(string s) { return Decode(s, 0x00); }
    public static string ResolveText277Copy2(string s) { return Decode(s, 0xDB); }
    public static string ResolveText28(string s) { return Decode(s, 0x48); }
    public static string ResolveText281(string s) { return Decode(s, 0xA1); }
    public static string ResolveText289(string s) { return Decode(s, 0x00); }
    public static string ResolveText293(string s) { return Decode(s, 0x57); }
    public static string ResolveText294(string s) { return Decode(s, 0x9E); }
    public static string ResolveText296(string s) { return Decode(s, 0x00); }
    public static string ResolveText297Alt(string s) { return Decode(s, 0x00); }
    public static string ResolveText3(string s) { return Decode(s, 0x00); }
    public static string ResolveText303(string s) { return Decode(s, 0x00); }
    public static string ResolveText309(string s) { return Decode(s, 0x39); }
    public static string ResolveText313(string s) { return Decode(s, 0x30); }
    public static string ResolveText315(string s) { return Decode(s, 0x18); }
    public static string ResolveText32(string s) { return Decode(s, 0x00); }
    public static string ResolveText325(string s) { return Decode(s, 0x69); }
    public static string ResolveText329(string s) { return Decode(s, 0xE4); }
    public static string ResolveText331(string s) { return Decode(s, 0x6A); }
    public static string ResolveText334(string s) { return Decode(s, 0x00); }
    public static string ResolveText3342(string s) { return Decode(s, 0x00); }
    public static string ResolveText334Alt(string s) { return Decode(s, 0x70); }
    public static string ResolveText337(string s) { return Decode(s, 0x5F); }
    public static string ResolveText338(string s) { return Decode(s, 0x00); }
    public static string ResolveText339(string s) { return Decode(s, 0x00); }
    public static string ResolveText341(string s) { return Decode(s, 0x71); }
    public static string ResolveText3492(string s) { return Decode(s, 0x00); }
    public static string ResolveText349Alt(string s) { return Decode(s, 0x5E); }
    public static string ResolveText35(string s) { return Decode(s, 0x55); }
    public static string ResolveText350(string s) { return Decode(s, 0x83); }
    public static string ResolveText350Alt(string s) { return Decode(s, 0x00); }
    public static string ResolveText351(string s) { return Decode(s, 0x00); }
    public static string ResolveText3522(string s) { return Decode(s, 0x89); }
    public static string ResolveText3542(string s) { return Decode(s, 0xD6); }
    public static string ResolveText356(string s) { return Decode(s, 0x58); }
    public static string ResolveText358Copy2(string s) { return Decode(s, 0x00); }
    public static string ResolveText359(string s) { return Decode(s, 0x4E); }
    public static string ResolveText362(string s) { return Decode(s, 0x00); }
    public static string ResolveText365(string s) { return Decode(s, 0x00); }
    public static string ResolveText369(string s) { return Decode(s, 0x43); }
    public static string ResolveText369Copy2(string s) { return Decode(s, 0x43); }
    public static string ResolveText374(string s) { return Decode(s, 0x45); }
    public static string ResolveText38(string s) { return Decode(s, 0xC5); }
    public static string ResolveText387(string s) { return Decode(s, 0x64); }
    public static string ResolveText389(string s) { return Decode(s, 0xA2); }
    public static string ResolveText396(string s) { return Decode(s, 0x00); }
    public static string ResolveText397(string s) { return Decode(s, 0x00); }
    public static string ResolveText399(string s) { return Decode(s, 0x00); }
    public static string ResolveText402(string s) { return Decode(s, 0x00); }
    public static string ResolveText4022(string s) { return Decode(s, 0x3B); }
    public static string ResolveText403(string s) { return Decode(s, 0x00); }
    public static string ResolveText407(string s) { return Decode(s, 0x4B); }
    public static string ResolveText409(string s) { return Decode(s, 0x7E); }
    public static string ResolveText410(string s) { return Decode(s, 0x00); }
    public static string ResolveText411(string s) { return Decode(s, 0x00); }
    public static string ResolveText412(string s) { return Decode(s, 0x80); }
    public static string ResolveText417(string s) { return Decode(s, 0x00); }
    public static string ResolveText42(string s) { return Decode(s, 0x00); }
    public static string ResolveText422(string s) { return Decode(s, 0x00); }
    public static string ResolveText427(string s) { return Decode(s, 0x00); }
    public static string ResolveText43(string s) { return Decode(s, 0xD5); }
    public static string ResolveText430(string s) { return Decode(s, 0xCF); }
    public static string ResolveText431(string s) { return Decode(s, 0x00); }
    public static string ResolveText431Alt(string s) { return Decode(s, 0xE5); }
    public static string ResolveText432(string s) { return Decode(s, 0x00); }
    public static string ResolveText434(string s) { return Decode(s, 0xCD); }
    public static string ResolveText435(string s) { return Decode(s, 0xE3); }
    public static string ResolveText440(string s) { return Decode(s, 0x6D); }
    public static string ResolveText441(string s) { return Decode(s, 0xE6); }
    public static string ResolveText443(string s) { return Decode(s, 0x00); }
    public static string ResolveText4432(string s) { return Decode(s, 0x9C); }
    public static string ResolveText451Copy2(string s) { return s; }
    public static string ResolveText4542(string s) { return Decode(s, 0x00); }
    public static string ResolveText455(string s) { return Decode(s, 0x9B); }
    public static string ResolveText4562(string s) { return Decode(s, 0x00); }
    public static string ResolveText46(string s) { return Decode(s, 0x9F); }
    public static string ResolveText461(string s) { return Decode(s, 0x82); }
    public static string ResolveText465(string s) { return Decode(s, 0x00); }
    public static string ResolveText467(string s) { return Decode(s, 0xBA); }
    public static string ResolveText469(string s) { return Decode(s, 0x00); }
    public static string ResolveText4742(string s) { return Decode(s, 0x00); }
    public static string ResolveText476(string s) { return Decode(s, 0x00); }
    public static string ResolveText4832(string s) { return Decode(s, 0x00); }
    public static string ResolveText485(string s) { return Decode(s, 0x00); }
    public static string ResolveText489(string s) { return Decode(s, 0x00); }
    public static string ResolveText49(string s) { return Decode(s, 0x00); }
    public static string ResolveText490(string s) { return Decode(s, 0x00); }
    public static string ResolveText4902(string s) { return Decode(s, 0x1C); }
    public static string ResolveText493(string s) { return Decode(s, 0x00); }
    public static string ResolveText498(string s) { return Decode(s, 0x00); }
    public static string ResolveText499Copy2(string s) { return Decode(s, 0x62); }
    public static string ResolveText5(string s) { return Decode(s, 0x00); }
    public static string ResolveText507(string s) { return Decode(s, 0x6D); }
    public static string ResolveText51Alt(string s) { return Decode(s, 0x00); }
    public static string ResolveText51Alt2(string s) { return Decode(s, 0x00); }
    public static string ResolveText51Alt3(string s) { return Decode(s, 0xE5); }
    public static string ResolveText53(string s) { return Decode(s, 0x00); }
    public static string ResolveText53Copy2(string s) { return Decode(s, 0xC8); }
    public static string ResolveText54(string s) { return Decode(s, 0x00); }
    public static string ResolveText56(string s) { return Decode(s, 0x00); }
    public static string ResolveText67(string s) { return Decode(s, 0xC1); }
    public static string ResolveText67Copy2(string s) { return Decode(s, 0xC1); }
    public static string ResolveText6Alt(string s) { return Decode(s, 0x32); }
    public static string ResolveText702(string s) { return Decode(s, 0x95); }
    public static string ResolveText81(string s) { return Decode(s, 0x40); }
    public static string ResolveText82(string s) { return Decode(s, 0x00); }
    public static string ResolveText822(string s) { return Decode(s, 0xAD); }
    public static string ResolveText89(string s) { return string.Join("/", Array.ConvertAll(s.Split('/'), p => Decode(p.PadRight((p.Length + 3) / 4 * 4, '='), 0x00))); }
    public static string ResolveText92(string s) { return Decode(s, 0x00); }
    public static string ResolveText932(string s) { return Decode(s, 0x00); }
    public static string ResolveText93Copy2(string s) { return Decode(s, 0x9D); }
    public static string ResolveText94(string s) { return Decode(s, 0x00); }
    public static string ResolveText95(string s) { return Decode(s, 0xF5); }
    public static string ResolveText98(string s) { return Decode(s, 0xD8); }
    public static string bym(string s) { return Decode(s, 0x25); }
    public static string byn(string s) { return Decode(s, 0x46); }
    public static string byo(string s) { return Decode(s, 0x00); }
    public static string byp(string s) { return Decode(s, 0x00); }
    public static string byq(string s) { return Decode(s, 0x00); }
    public static string byr(string s) { return Decode(s, 0x00); }
    public static string bys(string s) { return Decode(s, 0x00); }
    public static string byt(string s) { return Decode(s, 0x00); }
    public static string byu(string s) { return Decode(s, 0x00); }
    public static string byv(string s) { return Decode(s, 0xA3); }
    public static string byw(string s) { return Decode(s, 0x00); }
    public static string byx(string s) { return Decode(s, 0x47); }
    public static string byy(string s) { return Decode(s, 0x00); }
    public static string byz(string s) { return Decode(s, 0xA3); }
    public static string bza(string s) { return Decode(s, 0x29); }

    /// <summary>
    /// 整数参数：丢失的字符串表中的编号（界面43），同一编号总是同一字符串
    /// </summary>
    static readonly System.Collections.Generic.Dictionary<int, string> StringTable = new System.Collections.Generic.Dictionary<int, string>
    {
        { 83889508, "Canvas" }, { 83886955, "ResultLb" }, { 67110790, "a'<size=60>s</size>" },
        { 67113160, "A'<size=60>s</size>" }, { 100668187, "MainScene" }, { 134227350, "请输入正确的数值" },
        { 134226231, "自定义" }, { 67113552, "Manager" }, { 83889530, "Canvas" }, { 67112233, "OutputPanel/ResultText" },
        { 100670723, "ScrollView" }, { 83888464, "OutputPanel" }, { 83889878, "ResultLb" },
        { 100670329, "SwitchBtn/Image" }, { 67112642, "Pics/UIPics/SwitchBtn2" },
        { 83888813, "Pics/UIPics/SwitchBtn" }, { 134225464, "设置成功" }, { 67110793, "小数位数已设为" }, { 100668439, "位" },
        { 83886590, "请输入0~10的整数" }, { 83883751, "设置成功" }, { 100674174, "安全系数须大于0" }, { 134227838, "Canvas" },
        { 134225842, "OutputPanel/ResultText" }, { 67113684, "已复制到剪贴板" }, { 100668961, "请先查看详细结果" },
        { 134227959, "用户尊享" }, { 134225870, "前往商城" }, { 100670025, "/SaveFiles/" }, { 83889360, ".xml" },
        { 83890508, "Type" }, { 100663103, "TypeStr" }, { 67113012, "Item" }, { 71653463, "保存成功" },
        { 83888160, "/SaveFiles/" }, { 134227893, "读取成功" }, { 134217660, "Year" }, { 100668905, "ActivationCode" },
    };

    public static string bzc(int n) { return StringTable[n]; }
    public static string bzd(int n) { return StringTable[n]; }
    public static string bze(int n) { return StringTable[n]; }
    public static string bzf(int n) { return StringTable[n]; }
    public static string bzg(int n) { return StringTable[n]; }
    public static string bzh(int n) { return StringTable[n]; }
    public static string bzi(int n) { return StringTable[n]; }
    public static string bzj(int n) { return StringTable[n]; }
    public static string bzl(int n) { return StringTable[n]; }
    public static string bzm(int n) { return StringTable[n]; }
    public static string bzn(int n) { return StringTable[n]; }
    public static string bzp(int n) { return StringTable[n]; }

    /// <summary>
    /// 另一种加密的字符串（界面44）：不能解码，按表给出调用处所需的字符串；表外的参数照常解码
    /// </summary>
    static readonly System.Collections.Generic.Dictionary<string, string> TokenTable = new System.Collections.Generic.Dictionary<string, string>
    {
        { "tPuamdiCafOTALbNUjA1", "GameScene14" }, { "8rZkwHkYAkrafLCJFIPC", "1113" },
        { "BDEyUMcYhrdoiGeelCXu", "GameScene" }, { "jYCB8recggCBtEE9Xfnb", "Manager" },
        { "L0WvWv7WJko8lDftK8XX", "Canvas" }, { "LnWPXUUKKpRUkNe2wDPw", "OutputPanel/ResultText" },
        { "8xnvUDJGk2c15SdKJWiN", "ScrollView" }, { "fMq8AqiuiGhRyGlrvDnF", "OutputPanel" },
        { "qDKbSVqzEPZssfEhSPOb", "SwitchBtn/Image" }, { "C03pCbvdeFCOuggVSk29", "Pics/UIPics/SwitchBtn2" },
        { "9dbI95GCIyQL5yv2TJ5n", "Pics/UIPics/SwitchBtn" }, { "sWlehqmpUEauLanhdVAq", "设置成功" },
        { "FPIKrJDszy2KIeHgNmQC", "安全系数须大于0" }, { "Ml4wk3fIxgr04beInTxq1rGirhNaWKPMy7fYV2Yxg502lYSB", "/SaveFiles/" },
        { "Ml4wk3fIxgr04beInTxq/v1ePExHteH5hfOdR1KQ4505", ".xml" }, { "j5rWgAhIWOqUN45dO6br", "读取成功" },
        { "ZpquZaXVwfBnOibNZgx0", "MainScene" }, { "M2htHyCpRKFUhDrdQ8MB", "ActivationCode" },
        { "2oKk0Pqnsa6CYg58jg2k", "Year" }, { "oe0R8pTbKiJqmbDuXgDT", "Second" }, { "9fHNFi27ThKwTW3aH9Cq", "Month" },
        { "sxMRot5vryX+/WZBQQna", "FileName" }, { "LM6VGCZIeZmx5Ut41qBO", "Item" },
        { "s14qx9ASo4LCd5jIFvxD", "保存成功" }, { "Num1VwaDI13EAGv8I3IP", "已复制到剪贴板" },
        { "LRGxV1wyPMYfNjYnMF9n", "请先查看详细结果" }, { "E48ENPY22oiqxpP4y98d", "用户尊享" },
        { "FIxvNWwX7AFIRJzcoKU1", "前往商城" }, { "9t3Ul8WmpzYmJPUAiri5", "Manager" },
        { "YCKNh7kn0fxeFCszTBio", "请输入正确的数值" }, { "A8K5ufHRZDsx3Oj8VPSH", "设置成功" },
        { "z1f9XncIJLMEtzDPpTvH", "Canvas" }, { "bElVdQl5EMTP8ECIhSMz", "ResultLb" },
    };

    static string Token(string s, int key)
    {
        string text;
        return TokenTable.TryGetValue(s, out text) ? text : Decode(s, key);
    }
}
