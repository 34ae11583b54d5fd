/*
 * Resolves names through ResManager.LoadDirect and checks the URL of the FileDirect each
 * FileLoader gets. A CLIENT bundle comes from the documents folder when a file is there and from
 * streaming assets otherwise. CLIENT_PERSISTANT reads the documents folder, and SERVER prepends
 * LoginData.modelupdateurl. Bundles end in .unity3d and text files in .txt.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// ResManager.LoadDirect gives each name one FileDirect; where it reads the file from depends on the eResPosType.
public class ResourceTests
{
    static FileLoader Loader(string name, FileType type, eResPosType pos)
    {
        FileLoader loader = FileLoader.GetLoader();
        loader.Set(name, type, null);
        loader.Load(ResManager.Get().LoadDirect(loader, pos));
        return loader;
    }

    /// <summary>
    /// A 32-hex-digit GUID in the name keeps each test's file apart from any real resource and from
    /// other runs.
    /// </summary>
    static string Unique(string dir)
    {
        return dir + "/restest_" + Guid.NewGuid().ToString("N");
    }

    [Fact]
    public void ABundleDownloadedToDocumentsGoesBeforeTheShippedOne()
    {
        // A relative dataPath is replaced by its full path, and it is not restored afterwards.
        if (!Path.IsPathRooted(Application.dataPath))
        {
            Application.dataPath = Path.GetFullPath(Application.dataPath);
        }
        string name = Unique("table");
        string file = Util.GetDocumentsPath() + name + ".unity3d";
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, "[1]\nstring=hello");
        try
        {
            FileLoader loader = Loader(name, FileType.FILE_BUNDLE, eResPosType.CLIENT);
            Assert.Equal("file://" + file, loader.GetFile().GetURL());
            loader.ClearImmediately(false);
        }
        finally
        {
            // Deleted in finally so that a failed assertion does not leave the file behind in the
            // documents folder.
            File.Delete(file);
        }
    }

    [Fact]
    public void ANameNotDownloadedIsReadFromStreamingAssets()
    {
        string name = Unique("ui");

        FileLoader loader = Loader(name, FileType.FILE_BUNDLE, eResPosType.CLIENT);

        Assert.Equal("file://" + Util.GetStreamingDataPath() + name + ".unity3d", loader.GetFile().GetURL());
    }

    [Fact]
    public void PersistantIsDocumentsAndServerIsTheModelUpdateUrl()
    {
        string name = Unique("versionconfig");
        // modelupdateurl is static and shared, so its old value is saved here and put back in
        // finally.
        string saved = LoginData.modelupdateurl;
        LoginData.modelupdateurl = "http://127.0.0.1:1/GameData/seg/100/";
        try
        {
            FileLoader client = Loader(name + "_client", FileType.FILE_TXT, eResPosType.CLIENT_PERSISTANT);
            FileLoader server = Loader(name + "_server", FileType.FILE_TXT, eResPosType.SERVER);

            Assert.Equal("file://" + Util.GetDocumentsPath() + name + "_client.txt", client.GetFile().GetURL());
            Assert.Equal("http://127.0.0.1:1/GameData/seg/100/" + name + "_server.txt", server.GetFile().GetURL());
        }
        finally
        {
            LoginData.modelupdateurl = saved;
        }
    }
}
