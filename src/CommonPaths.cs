/*
 * Builds the shared file and directory paths under the machine-wide common application data
 * folder, nested by the application's company and product names. Static field initializers run in
 * the order they are written, so each combined path depends on the fields declared above it;
 * moving one above its inputs would pass null to Path.Combine.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace XRC_9000_Launcher
{
    public static class CommonPaths
    {
        // Common objects (files and directories) path info
        static String CommonApplicationDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        static String Manufacturer = Application.CompanyName;
        static String ProductName = Application.ProductName;
        public static String LangPackSubDirName = "Language";
        /// <summary>
        /// With a common folder of C:\ProgramData, this gives
        /// C:\ProgramData\&lt;Company&gt;\&lt;Product&gt;.
        /// </summary>
        public static String ProgramDataPath = Path.Combine(CommonApplicationDataFolder, Manufacturer, ProductName);
        public static String LangPackPath = Path.Combine(ProgramDataPath, LangPackSubDirName);

        // Connections' common objects (files and directories) path info
        static String CommonGroupConnectionFileName = "Connections.nml";
        public static String CommonGroupConnectionFilePath = Path.Combine(ProgramDataPath, CommonGroupConnectionFileName);

        // Network Manager only
        static String NMSubDirName = "NetworkManager";
        public static String NMProgramDataPath = Path.Combine(ProgramDataPath, NMSubDirName);
        /// <summary>
        /// Reuses the Language subdirectory name, so network manager language files sit in their
        /// own folder beside LangPackPath, not inside it.
        /// </summary>
        public static String NMLangFileSubDirPath = Path.Combine(NMProgramDataPath, LangPackSubDirName);

    }
}
