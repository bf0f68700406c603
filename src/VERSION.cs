/*
 * Exposes the executing assembly's version through one shared instance, which a static field
 * initializer creates. The private constructor reads the version once. VersionString is its
 * ToString form, such as 1.2.3.4.
 */
using System.Reflection;

namespace BizCardSecretary
{
    /// <summary>
    /// アプリケーションのバージョン（アセンブリのバージョン）
    /// </summary>
    public class VERSION
    {
        private static VERSION _instance = new VERSION();
        public static VERSION Instance
        {
            get { return _instance; }
        }

        private System.Version _version;

        private VERSION()
        {
            _version = Assembly.GetExecutingAssembly().GetName().Version;
        }

        public System.Version Version
        {
            get { return _version; }
        }

        public string VersionString
        {
            get { return _version.ToString(); }
        }
    }
}
