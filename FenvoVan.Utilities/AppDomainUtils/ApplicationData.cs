/*
 * Resolves file and folder paths under the roaming application data folder, and in one case the
 * local one. The paths are built from a product folder and a sub-product folder, whose names come
 * from resource strings that ConfigAppDomain lookups can replace. Those paths are then used to
 * save, load, rename and delete XML-serialized objects. The GetFileName overloads create missing
 * folder levels, then apply a FileExistsAction to any file already at the target, which may delete
 * it or switch to an indexed name. The serialization helpers go through them or through
 * GetFullPath. Other methods probe write access with a throwaway file and edit the library path
 * list of a Revit UIControlledApplication.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using FenvoVan.Utilities.SerializationUtils;
using FenvoVan.Utilities.FileUtils;

namespace FenvoVan.Utilities.AppDomainUtils
{
    /// <summary>
    /// Every member is static and no field is kept, so each call recomputes folder names from
    /// resources and configuration.
    /// </summary>
    public class ApplicationData
    {
        /// <summary>
        /// Chooses what happens when a file already sits at the computed path. None returns the
        /// path unchanged and Delete removes the file. DeleteOrAddIndex tries File.Delete and, if
        /// that throws, moves to an indexed name. AddIndex always moves to an indexed name.
        /// GetFileNameInUserLocal acts on Delete alone.
        /// </summary>
        public enum FileExistsAction
        {
            None = 0,
            Delete = 1,
            DeleteOrAddIndex = 2,
            AddIndex = 3
        }
        
        /// <summary>
        /// Maps the flag onto Delete or None, so true removes an existing file at the resolved path
        /// before the path is returned.
        /// </summary>
        public static string GetFileName(string FileName, bool DeleteIfExist)
        {
            return GetFileName(FileName, DeleteIfExist ? FileExistsAction.Delete : FileExistsAction.None);
        }
        public static string GetFileNameInToolsFolder(string FileName, bool DeleteIfExist)
        {
            return GetFileNameInToolsFolder(FileName, DeleteIfExist ? FileExistsAction.Delete : FileExistsAction.None);
        }
        /// <summary>
        /// Builds the roaming product and sub-product path without creating anything. Each name
        /// starts as a resource string and is then looked up through ConfigAppDomain with that
        /// string as the default. The _HACK key is looked up last with the sub-product result as
        /// its default, so a value under it replaces the sub-product folder.
        /// </summary>
        public static string GetApplicationDataAndToolFolder()
        {
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string ProductE56_ = Properties.Resources.ApplicationData_ProductE56;
            string SubProductE56_ = Properties.Resources.ApplicationData_SubProductE56;
            string ProductE56 = ConfigAppDomain.GetValue("ApplicationData_ProductE56", ProductE56_);
            string SubProductE56 = ConfigAppDomain.GetValue("ApplicationData_SubProductE56", SubProductE56_);
            SubProductE56 = ConfigAppDomain.GetValue("ApplicationData_SubProductE56_HACK", SubProductE56);
            string FolderName = Path.Combine(ProductE56, SubProductE56);
            return Path.Combine(appDataFolder, FolderName);
        }
        /// <summary>
        /// Appends folderName to GetApplicationDataAndToolFolder() and creates that directory when
        /// it is missing, unless createIfNotExist is false. Unlike the overload taking a tool name,
        /// creation is on by default here.
        /// </summary>
        public static string GetFolderInApplicationDataAndToolFolder(string folderName, bool createIfNotExist = true)
        {
            string appDataFolder = GetApplicationDataAndToolFolder();
            appDataFolder = Path.Combine(appDataFolder, folderName);

            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(appDataFolder))
            {
                InputOutputUtilities.CreateDirectory(appDataFolder);
            }
            return appDataFolder;
        }
        /// <summary>
        /// Returns the product folder in the roaming application data with the given tool subfolder
        /// </summary>
        /// <param name="toolName">Name of the tool (subfolder name)</param>
        /// <returns></returns>
        public static string GetApplicationDataAndToolFolder(string toolName, bool createIfNotExist = false)
        {
            // The tool name replaces the sub-product folder, so neither the sub-product keys nor
            // the _HACK key are consulted in this overload.
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string ProductE56_ = Properties.Resources.ApplicationData_ProductE56;
            string ProductE56 = ConfigAppDomain.GetValue("ApplicationData_ProductE56", ProductE56_);
            string SubProductE56 = toolName;
            string FolderName = Path.Combine(ProductE56, SubProductE56);
            string folder = Path.Combine(appDataFolder, FolderName);
            // With createIfNotExist at its default of false, the path is returned whether or not
            // the folder exists.
            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(folder))
            {
                InputOutputUtilities.CreateDirectory(folder);
            }
            return folder;
        }
        /// <summary>
        /// Uses both folder names exactly as given, with no resource or configuration lookup and no
        /// directory creation; GetFolderPath builds the same path.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string t4rName, string toolWithVersionName)
        {
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string ProductE56 = t4rName;
            string SubProductE56 = toolWithVersionName;
            string FolderName = Path.Combine(ProductE56, SubProductE56);
            return Path.Combine(appDataFolder, FolderName);
        }
        /// <summary>
        /// Returns the roaming product folder alone, without the sub-product level, and does not
        /// create it.
        /// </summary>
        public static string GetApplicationData()
        {
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string ProductE56_ = Properties.Resources.ApplicationData_ProductE56;
            string ProductE56 = ConfigAppDomain.GetValue("ApplicationData_ProductE56", ProductE56_);
            return Path.Combine(appDataFolder, ProductE56);
        }
        /// <summary>
        /// FileName may carry its own subfolders; they are folded into the folder part before the
        /// directories are created. The folders are created even when nothing is written
        /// afterwards, so read-only callers such as DeserializeXml also leave them behind.
        /// </summary>
        public static string GetFileName(string FileName, FileExistsAction fileExistsAction)
        {
            FileName = StringUtils.PrepareFileName(FileName);
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string ProductE56_ = Properties.Resources.ApplicationData_ProductE56;
            string SubProductE56_ = Properties.Resources.ApplicationData_SubProductE56;
            string ProductE56 = ConfigAppDomain.GetValue("ApplicationData_ProductE56", ProductE56_);
            string SubProductE56 = ConfigAppDomain.GetValue("ApplicationData_SubProductE56", SubProductE56_);
            // When ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation() returns true, the
            // sub-product folder is looked up under the StaticFolder key instead, with the
            // resource value as the default. The configured ApplicationData_SubProductE56 value is
            // then ignored.
            if (ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
            {
                SubProductE56 = ConfigAppDomain.GetValue("ApplicationData_SubProductE56StaticFolder", SubProductE56_);
            }
            // The _HACK key is consulted after that choice, with the current value as its default,
            // so it can replace either outcome.
            SubProductE56 = ConfigAppDomain.GetValue("ApplicationData_SubProductE56_HACK", SubProductE56);

            string FolderName = Path.Combine(ProductE56, SubProductE56);
            // Combining and then splitting moves any folders inside FileName into the folder part.
            // With folders P and S and FileName sub\data.xml, FolderName becomes P\S\sub and
            // FileName becomes data.xml.
            string tempFileName = Path.Combine(FolderName, FileName);
            FolderName = Path.GetDirectoryName(tempFileName);
            FileName = Path.GetFileName(tempFileName);
            string FolderName2 = Path.Combine(appDataFolder, FolderName);
            // When the full target folder is missing, each backslash-separated level is created
            // from the roaming root down, so every intermediate level exists afterwards.
            if (!Directory.Exists(FolderName2))
            {
                string[] Folders = FolderName.Split('\\');
                string SubFolder = appDataFolder;
                for (int i = 0; i <= Folders.Length - 1; i++)
                {
                    SubFolder = Path.Combine(SubFolder, Folders[i]);
                    if (!Directory.Exists(SubFolder))
                    {
                        Directory.CreateDirectory(SubFolder);
                    }
                }
            }
            string FullPath = FolderName2 + "\\" + FileName;
            if (File.Exists(FullPath))
            {
                // None, or any value without a case, skips the switch and returns the existing
                // file's path unchanged.
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(FullPath);
                        break;
                    // A failed delete, such as on a locked file, is caught and the first free
                    // indexed name is used instead. A successful delete keeps the original name.
                    case FileExistsAction.DeleteOrAddIndex:
                        try { File.Delete(FullPath); }
                        catch (Exception)
                        {
                            // The index goes between name and extension with no separator. For
                            // data.xml the loop tries data1.xml, data2.xml and so on, stopping at
                            // the first name that does not exist.
                            int index = 1;
                            do
                            {
                                string sNewFileName = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                                FullPath = Path.Combine(FolderName2, sNewFileName);
                                index++;
                            }
                            while (File.Exists(FullPath));
                        }
                        break;
                    // AddIndex never touches the existing file and always returns an indexed name,
                    // index 1 if only the base name is taken.
                    case FileExistsAction.AddIndex:
                        {
                            int index = 1;
                            do
                            {
                                string sNewFileName = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                                FullPath = Path.Combine(FolderName2, sNewFileName);
                                index++;
                            }
                            while (File.Exists(FullPath));
                        }
                        break;
                }
            }
            return FullPath;
        }
        /// <summary>
        /// Resolves the path under the local, non-roaming application data folder and creates the
        /// levels of Folder if they are missing. FileName is used as given, without
        /// PrepareFileName. Only FileExistsAction.Delete has an effect; the other actions return
        /// the path even when a file is there.
        /// </summary>
        public static string GetFileNameInUserLocal(string Folder, string FileName, FileExistsAction fileExistsAction)
        {
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string FolderName = Path.Combine(appDataFolder, Folder);

            if (!Directory.Exists(FolderName))
            {
                string[] Folders = Folder.Split('\\');
                string SubFolder = appDataFolder;
                for (int i = 0; i <= Folders.Length - 1; i++)
                {
                    SubFolder = SubFolder + "\\" + Folders[i];
                    if (!Directory.Exists(SubFolder))
                    {
                        Directory.CreateDirectory(SubFolder);
                    }
                }
            }
            string FullPath = Path.Combine(FolderName, FileName);
            if (File.Exists(FullPath))
            {
                if (fileExistsAction == FileExistsAction.Delete)
                {
                    InputOutputUtilities.DeleteFile(FullPath);
                }
            }
            return FullPath;
        }
        /// <summary>
        /// Treats Folder as a full base path; if it is missing, it and the directory parts inside
        /// FileName are created. With no directory in FileName, GetDirectoryName gives an empty
        /// string, the split yields one empty part, and the loop creates Folder itself. If Folder
        /// already exists this step is skipped, so subfolders named in FileName are created only
        /// when Folder was missing.
        /// </summary>
        public static string GetFileNameInFolder(string FileName, string Folder, FileExistsAction fileExistsAction)
        {
            string FolderName = Folder;
            if (!Directory.Exists(FolderName))
            {
                string[] Folders = (Path.GetDirectoryName(FileName) ?? string.Empty).Split('\\');
                string SubFolder = Folder;
                for (int i = 0; i <= Folders.Length - 1; i++)
                {
                    SubFolder = SubFolder + "\\" + Folders[i];
                    if (!Directory.Exists(SubFolder))
                    {
                        Directory.CreateDirectory(SubFolder);
                    }
                }
            }
            string FullPath = FolderName + "\\" + FileName;
            if (File.Exists(FullPath))
            {
                // The exists-action handling here matches GetFileName and GetFullPath: Delete
                // removes, DeleteOrAddIndex falls back to an indexed name on a failed delete, and
                // AddIndex always indexes.
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(FullPath);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try { File.Delete(FullPath); }
                        catch (Exception)
                        {
                            int index = 1;
                            do
                            {
                                string sNewFileName = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                                FullPath = Path.Combine(FolderName, sNewFileName);
                                index++;
                            }
                            while (File.Exists(FullPath));

                        }
                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int index = 1;
                            do
                            {
                                string sNewFileName = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                                FullPath = Path.Combine(FolderName, sNewFileName);
                                index++;
                            }
                            while (File.Exists(FullPath));
                        }
                        break;
                }
            }
            return FullPath;
        }
        /// <summary>
        /// Returns only the product folder name, the resource value or its ConfigAppDomain
        /// replacement, not a full path.
        /// </summary>
        public static string GetToolNameFolderName()
        {
            string ProductE56_ = Properties.Resources.ApplicationData_ProductE56;
            string ProductE56 = ConfigAppDomain.GetValue("ApplicationData_ProductE56", ProductE56_);
            return ProductE56;
        }
        /// <summary>
        /// Joins FolderName under the base Folder. When the joined path is missing, each
        /// backslash-separated level of FolderName is created in turn, and the joined folder is
        /// returned.
        /// </summary>
        public static string GetFolderNameInFolder(string FolderName, string Folder, FileExistsAction fileExistsAction)
        {
            string FolderName2 = Path.Combine(Folder, FolderName);
            if (!Directory.Exists(FolderName2))
            {
                string[] Folders = FolderName.Split('\\');
                string SubFolder = Folder;
                for (int i = 0; i <= Folders.Length - 1; i++)
                {
                    SubFolder = SubFolder + "\\" + Folders[i];
                    if (!Directory.Exists(SubFolder))
                    {
                        Directory.CreateDirectory(SubFolder);
                    }
                }
            }
            return FolderName2;
        }
        /// <summary>
        /// Places FileName directly in the roaming product folder, skipping the sub-product level
        /// and the _HACK key, and without passing FileName through PrepareFileName. The product
        /// name may itself contain backslashes; each of its levels is created when the folder is
        /// missing.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, FileExistsAction fileExistsAction)
        {
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string ProductE56_ = Properties.Resources.ApplicationData_ProductE56;
            string ProductE56 = ConfigAppDomain.GetValue("ApplicationData_ProductE56", ProductE56_);

            string FolderName = Path.Combine(appDataFolder, ProductE56);
            if (!Directory.Exists(FolderName))
            {
                string[] Folders = ProductE56.Split('\\');
                string SubFolder = appDataFolder;
                for (int i = 0; i <= Folders.Length - 1; i++)
                {
                    SubFolder = SubFolder + "\\" + Folders[i];
                    if (!Directory.Exists(SubFolder))
                    {
                        Directory.CreateDirectory(SubFolder);
                    }
                }
            }
            string FullPath = FolderName + "\\" + FileName;
            if (File.Exists(FullPath))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(FullPath);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try { File.Delete(FullPath); }
                        catch (Exception)
                        {
                            int index = 1;
                            do
                            {
                                string sNewFileName = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                                FullPath = Path.Combine(FolderName, sNewFileName);
                                index++;
                            }
                            while (File.Exists(FullPath));
                        }
                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int index = 1;
                            do
                            {
                                string sNewFileName = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                                FullPath = Path.Combine(FolderName, sNewFileName);
                                index++;
                            }
                            while (File.Exists(FullPath));
                        }
                        break;
                }
            }
            return FullPath;
        }

        #region Serialization secifics

        /// <summary>
        /// GetFileName with true creates the default product and sub-product folders and deletes
        /// any old file of that name before the serializer writes.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName)
        {
            string FullPath = GetFileName(sFileName, true);
            Serializer.SerializeXml(oSerializationObject, FullPath);
        }
        /// <summary>
        /// Uses the two folder names verbatim instead of the configured ones and creates missing
        /// levels under the roaming root itself. GetFullPath then deletes an old file before
        /// writing.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName, string productFolder, string subProductFolder)
        {
            string Folder = Path.Combine(productFolder, subProductFolder);
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string FolderName = Path.Combine(appDataFolder, Folder);

            if (!Directory.Exists(FolderName))
            {
                string[] Folders = Folder.Split('\\');
                string SubFolder = appDataFolder;
                for (int i = 0; i <= Folders.Length - 1; i++)
                {
                    SubFolder = SubFolder + "\\" + Folders[i];
                    if (!Directory.Exists(SubFolder))
                    {
                        Directory.CreateDirectory(SubFolder);
                    }
                }
            }

            string FullPath = GetFullPath(FolderName, sFileName, ApplicationData.FileExistsAction.Delete);
            Serializer.SerializeXml(oSerializationObject, FullPath);
        }
        /// <summary>
        /// Resolves the name the same way as SerializeXml, so the folders are created as a side
        /// effect of deleting.
        /// </summary>
        public static void DeleteFile(string sFileName)
        {
            InputOutputUtilities.DeleteFile(GetFileName(sFileName, true));
        }
        /// <summary>
        /// Returns null when the file is missing. Resolving the path creates the product folders
        /// but leaves an existing file alone. The last false argument is the one
        /// DeserializeXmlFromPath passes as useCanDeserializeToCheck.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName)
        {
            string FullPath = GetFileName(sFileName, false);
            if (File.Exists(FullPath))
            {
                return Serializer.DeserializeXml(oSerializationClass, FullPath, false, false);
            }
            return null;
        }
        /// <summary>
        /// Unlike SerializeXml with the same folders, nothing is created here; a missing folder or
        /// file simply yields null.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, string productFolder, string subProductFolder)
        {
            string folder = Path.Combine(productFolder, subProductFolder);
            string FullPath = GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), folder), sFileName, ApplicationData.FileExistsAction.None);
            if (File.Exists(FullPath))
            {
                return Serializer.DeserializeXml(oSerializationClass, FullPath, false,false);
            }
            return null;
        }
        /// <summary>
        /// Builds the same path that the matching DeserializeXml overload reads, without creating
        /// folders or touching files.
        /// </summary>
        public static string GetFilePath(string sFileName, string productFolder, string subProductFolder)
        {
            string folder = Path.Combine(productFolder, subProductFolder);
            return GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), folder), sFileName, ApplicationData.FileExistsAction.None);
        }
        /// <summary>
        /// Joins folder and FileName with a backslash and applies the exists-action. It never
        /// creates folders, so callers that need them must create them first.
        /// </summary>
        public static string GetFullPath(string folder, string FileName, FileExistsAction fileExistsAction)
        {
            string FullPath = folder + "\\" + FileName;
            if (File.Exists(FullPath))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(FullPath);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try { File.Delete(FullPath); }
                        catch (Exception)
                        {
                            int index = 1;
                            do
                            {
                                string sNewFileName = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                                FullPath = Path.Combine(folder, sNewFileName);
                                index++;
                            }
                            while (File.Exists(FullPath));
                        }
                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int index = 1;
                            do
                            {
                                string sNewFileName = Path.GetFileNameWithoutExtension(FileName) + index.ToString() + Path.GetExtension(FileName);
                                FullPath = Path.Combine(folder, sNewFileName);
                                index++;
                            }
                            while (File.Exists(FullPath));
                        }
                        break;
                    default:
                        break;
                }
            }
            return FullPath;
        }

        /// <summary>
        /// Probes write access by creating, writing and deleting test_Permissions.txt. The folder
        /// comes straight from the resource strings, without the ConfigAppDomain replacements used
        /// elsewhere. When that folder is missing the probe runs in the roaming root instead, and
        /// any exception during the probe returns false.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder()
        {
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string folder = Path.Combine(Properties.Resources.ApplicationData_ProductE56, Properties.Resources.ApplicationData_SubProductE56);
            string appData = Path.Combine(appDataFolder, folder);
            string FullPath = appData + "\\test_Permissions.txt";
            if (Directory.Exists(appData))
            {
                try
                {
                    using (var fs = new FileStream(FullPath, FileMode.Create))
                    {
                        using (TextWriter tw = new StreamWriter(fs))
                        {
                            tw.WriteLine("some text");
                        }
                    }
                    File.Delete(FullPath);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }

            }
            else
            {
                FullPath = appDataFolder + "\\test_Permissions.txt";
                try
                {
                    using (var fs = new FileStream(FullPath, FileMode.Create))
                    {
                        using (TextWriter tw = new StreamWriter(fs))
                        {
                            tw.WriteLine("sometext");
                        }
                    }
                    File.Delete(FullPath);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Probes the given folder the same way, but a folder that does not exist returns true
        /// without any probe.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder(string folder)
        {
            string FullPath = folder + "\\test_Permissions.txt";
            if (Directory.Exists(folder))
            {
                try
                {
                    using (var fs = new FileStream(FullPath, FileMode.Create))
                    {
                        using (TextWriter tw = new StreamWriter(fs))
                        {
                            tw.WriteLine("some text");
                        }
                    }
                    File.Delete(FullPath);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// With catchExceptions, any failure, including path resolution, yields null instead of an
        /// exception.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, bool catchExceptions)
        {
            try
            {
                string FullPath = GetFileName(sFileName, false);
                if (File.Exists(FullPath))
                {
                    return Serializer.DeserializeXml(oSerializationClass, FullPath, false, false);
                }
            }
            catch (Exception)
            {
                // A missing file returns null whatever the flag. Without catchExceptions, the bare
                // throw rethrows the original exception with its stack trace.
                if (!catchExceptions)
                    throw;
            }
            return null;
        }
        /// <summary>
        /// Deserializes an XML file from its full path
        /// </summary>
        /// <param name="oSerializationClass"></param>
        /// <param name="fullPath"></param>
        /// <param name="useCanDeserializeToCheck">
        /// Passed to the serializer to check first whether the file can be deserialized.
        /// </param>
        /// <returns></returns>
        public static object DeserializeXmlFromPath(Type oSerializationClass, string fullPath,
            bool useCanDeserializeToCheck = false)
        {
            // A missing file returns null without calling the serializer.
            if (File.Exists(fullPath))
            {
                return Serializer.DeserializeXml(oSerializationClass, fullPath, false, useCanDeserializeToCheck);
            }
            return null;
        }
        /// <summary>
        /// Resolves the path as DeserializeXml does: the folders are created, but an existing file
        /// is left in place.
        /// </summary>
        public static string GetFilePath(string sFileName)
        {
            return GetFileName(sFileName, false);
        }

        /// <summary>
        /// Copies the file to the new name and deletes the old one.
        /// </summary>
        /// <param name="pathOld"></param>
        /// <param name="pathNew"></param>
        public static void RenameFile(string pathOld, string pathNew)
        {
            try
            {
                // The copy overwrites an existing target, so a failed copy leaves both files in
                // place. All failures are swallowed.
                string oldFullPath = GetFileName(pathOld, false);
                // Both names go through GetFileName, so they land in the product and sub-product
                // folder and their folders are created before the copy.
                string newFullPath = GetFileName(pathNew, false);
                System.IO.File.Copy(oldFullPath, newFullPath, true);
                System.IO.File.Delete(oldFullPath);
            }
            catch (Exception)
            {

            }
        }
        public static void SerializeXmlWithPath(object oSerializationObject, string fullPath)
        {
            Serializer.SerializeXml(oSerializationObject, fullPath);
        }
        /// <summary>
        /// Overwrites fullPath while keeping its creation and last-write times. The object is
        /// serialized to a name from FileNameUtils.GetFileTempName, the original times are set on
        /// that temp file, and the temp file is copied over fullPath and then removed. If any step
        /// throws, the object is serialized straight to fullPath and the old times are not carried
        /// over. A file that does not exist yet is simply serialized.
        /// </summary>
        public static void SerializeXmlWithPreservedDates(object oSerializationObject, string fullPath)
        {
            if (File.Exists(fullPath))
            {
                try
                {
                    string tempFile = FileNameUtils.GetFileTempName(fullPath);

                    // Both times are read from the original before the copy replaces it.
                    DateTime dateTimeFileModified = FileInfoUtils.GetLastWriteTime(fullPath);
                    DateTime dateTimeFileCreated = FileInfoUtils.GetCreationTime(fullPath);

                    Serializer.SerializeXml(oSerializationObject, tempFile);
                    FileInfoUtils.SetCreationTime(tempFile, dateTimeFileCreated);
                    FileInfoUtils.SetLastWriteTime(tempFile, dateTimeFileModified);
                    InputOutputUtilities.CopyFile(tempFile, fullPath);
                    InputOutputUtilities.DeleteFile(tempFile);
                }
                catch
                {
                    Serializer.SerializeXml(oSerializationObject, fullPath);
                }
            }
            else
            {
                Serializer.SerializeXml(oSerializationObject, fullPath);
            }
        }

        #endregion


        /// <summary>
        /// Gives the same path as GetApplicationDataAndToolFolder(string, string); nothing is
        /// created.
        /// </summary>
        public static string GetFolderPath(string productFolder, string subProductFolder)
        {
            string folder = Path.Combine(productFolder, subProductFolder);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), folder);
        }

        /// <summary>
        /// File.Delete does not throw for a missing file, and any other failure, such as a locked
        /// file, is swallowed.
        /// </summary>
        public static void DeleteFileByFullPath(string fullPath)
        {
            try
            {
                File.Delete(fullPath);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Copies the file to the application data folder, returns full path or an empty string.
        /// </summary>
        /// <param name="sourceFullFileName"></param>
        /// <param name="destinationFileName">relative file name like: "tempPdfFile.pdf"</param>
        /// <returns></returns>
        public static string CopyFile2IsolatedStorage(string sourceFullFileName, string destinationFileName)
        {
            // GetFileName with true deletes an earlier copy first, which matters because File.Copy
            // here does not overwrite. If the target still exists or the copy fails for any
            // reason, string.Empty is returned.
            string fullFileName = ApplicationData.GetFileName(destinationFileName, true);
            try
            {
                System.IO.File.Copy(sourceFullFileName, fullFileName);
                return fullFileName;
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Registers displayName under a "T4B " prefix. RemoveFromLibraryPath first clears entries
        /// under the bare name and both prefixed forms, then the list is read again. An entry with
        /// the prefixed key and the same path is left as it is, one with another path is replaced,
        /// and a missing one is added and saved.
        /// </summary>
        public static void SetLibraryPaths(Autodesk.Revit.UI.UIControlledApplication application, string displayName, string libraryPath)
        {
            RemoveFromLibraryPath(application, displayName);

            IDictionary<string, string> libraryPaths = application.ControlledApplication.GetLibraryPaths();
            displayName = "T4B " + displayName;
            foreach (var kvp in libraryPaths)
            {
                if (kvp.Key.Equals(displayName))
                {
                    // Removing through ICollection removes this exact pair. Returning straight
                    // after the change stops the foreach from advancing over the modified
                    // dictionary, which would throw.
                    if (!kvp.Value.Equals(libraryPath))
                    {
                        ((ICollection<KeyValuePair<string, string>>)libraryPaths).Remove(kvp);
                        libraryPaths.Add(displayName, libraryPath);
                        application.ControlledApplication.SetLibraryPaths(libraryPaths);
                    }
                    return;
                }
            }

            libraryPaths.Add(displayName, libraryPath);
            application.ControlledApplication.SetLibraryPaths(libraryPaths);
        }
        public static void RemoveLibraryPath(Autodesk.Revit.UI.UIControlledApplication application, string displayName, string libraryPath)
        {
        }
        /// <summary>
        /// Removes entries keyed by the bare name, "T4B " plus the name and "T4R " plus the name,
        /// and saves only when something was removed. Any exception, including one from the save,
        /// is swallowed.
        /// </summary>
        public static void RemoveFromLibraryPath(Autodesk.Revit.UI.UIControlledApplication application, string displayName)
        {
            try
            {
                IDictionary<string, string> libraryPaths = application.ControlledApplication.GetLibraryPaths();
                string prefixedName = "T4B " + displayName;
                bool hasChanges = false;
                if (libraryPaths.ContainsKey(displayName))
                {
                    libraryPaths.Remove(displayName);
                    hasChanges = true;
                }
                if (libraryPaths.ContainsKey(prefixedName))
                {
                    libraryPaths.Remove(prefixedName);
                    hasChanges = true;
                }
                prefixedName = "T4R " + displayName;
                if (libraryPaths.ContainsKey(prefixedName))
                {
                    libraryPaths.Remove(prefixedName);
                    hasChanges = true;
                }
                if (hasChanges)
                {
                    application.ControlledApplication.SetLibraryPaths(libraryPaths);
                }
            }
            catch
            {

            }
        }
    }
}
