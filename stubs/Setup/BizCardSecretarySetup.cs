// 代替: 更新版のインストーラ BizCardSecretarySetup.exe。インストールはせず、起動されたことを出力に書くだけ。
// stubs/start が mcs でビルドし、代替サーバが更新版のファイルとして配る。
using System;

public class BizCardSecretarySetup
{
    public static void Main()
    {
        Console.WriteLine("BizCardSecretary setup");
    }
}
