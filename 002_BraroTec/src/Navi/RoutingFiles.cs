/*
 * Maintains the list of usable QMR routing files: the .qmr files in the routing root folder plus
 * external paths stored newline-separated in settings. AllFiles builds the list lazily and caches
 * it in a static field until RefreshList clears it. Each file is kept only if it exists and its
 * first byte names a supported format. On iOS, paths are stored relative to the data root and
 * expanded when read, for both the external list and the current-file setting.
 */
using System;
using System.Collections.Generic;
using LanraVia;
using LanraVia.Db;
using System.IO;
using BraroTec.Db;
using Xamarin.Forms;

namespace BraroTec.Navi
{
  public class RoutingFiles
  {
    private static List<string> _allFiles = null;

    public static void RefreshList()
    {
      _allFiles = null;
    }

    public static void AddExternalFile(string file)
    {
      if (Device.OS == TargetPlatform.iOS)
        file=DbHelper.StripRoot(file,App.AllMyData);
      string ext = App.Settings.RoutingExternalFiles;
      // Wrapping both sides in newlines compares whole lines, case-insensitively. For example,
      // "a.qmr" does not match an existing "data/a.qmr" line.
      if (!("\n" + ext + "\n").ContainsCaseInvariant("\n" + file + "\n"))
      {
        HelperX.AddToString(ref ext, "\n", file);
        App.Settings.RoutingExternalFiles=ext;
        // Clearing the cache makes the next AllFiles read include the new file.
        RefreshList();
      }

    }

    public static string CurrentRoutingFileLocal
    {
      get
      {
        string res = App.Settings.RoutingFileLocal;
        if (Device.OS == TargetPlatform.iOS)
          res = App.AllMyData.FilenameInData(res);
        return res;
      }
      set
      {
        string val = value;
        if (Device.OS == TargetPlatform.iOS)
          val = DbHelper.StripRoot(val,App.AllMyData);
        App.Settings.RoutingFileLocal = val;
      }
    }

    public static List<string> AllFiles
    {
      get
      {
        if (_allFiles == null)
        {
          _allFiles = new List<string>();
          foreach (string f1 in App.AllMyData.GetFiles(App.AllMyData.RootFolderRouting,"*.qmr",false))
          {
            if (App.AllMyData.GetFileExists(f1) && CanOpen(f1))
              _allFiles.Add(f1);
          }
          string newexternals = string.Empty;
          foreach (string f3 in App.Settings.RoutingExternalFiles.Split('\n'))
          {
            if (!string.IsNullOrEmpty(f3))
            { 
              string f4 = f3;
              if (Device.OS == TargetPlatform.iOS)
                f4 = App.AllMyData.FilenameInData(f3);
              if (App.AllMyData.GetFileExists(f4) && CanOpen(f4))
              {
                // The stored form f3 is kept, which on iOS is the root-stripped path, while the
                // expanded path f4 goes into the list.
                HelperX.AddToString(ref newexternals, "\n",f3); //only working files
                _allFiles.Add(f4);
              }
            }
          }
          // The setting is rewritten with only the files that passed, so missing or unreadable
          // external entries are dropped from settings.
          App.Settings.RoutingExternalFiles = newexternals; //remove not working files

        }
        return _allFiles;
      }
    }

    private static bool CanOpen(string qmrfile)
    {
     
      bool result = false;

      // The stream is read on a task and the caller blocks until it finishes. Any exception leaves
      // the result false.
      System.Threading.Tasks.Task.Run(async () =>
      {
        try
        { 
        using (Stream fs = await App.AllMyData.GetReadFileStream(qmrfile))
        {
          // A first byte of 1 is accepted except on UWP, and bytes from 2 to 6 are accepted.
          // Anything else, including -1 from an empty stream, is rejected.
          int qmrfileformat = fs.ReadByte();
          if (qmrfileformat == 1)
            result = !PlatformDependant.IsUWP;
              // old internal qmr file: use only if could not be deleted
          else if (qmrfileformat > 1 && qmrfileformat <= 6)  // new formats are internal and external
            result = true;
          }
        }
          catch (Exception) {  }
      }).Wait();
      return result;
    }

    public static List<string> AllNames
    {
      get
      {
        List<string> res = new List<string>();
        foreach (string f2 in AllFiles)
        {
          // Names follow the order of AllFiles, so index i here labels AllFiles[i] in the pickers.
          res.Add(Path.GetFileNameWithoutExtension(f2));
        }
        return res;
        
      }
    }
  }
}
