/*
 * Packs files into a flat zip and unpacks a zip into a folder, reporting any failure as false
 * instead of throwing.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace kju_zip_class
{
    // ============================================================
    //   zip 묶기, 풀기
    // ============================================================
    public class kju_zip
    {
        // --------------------------------------------------
        //   파일들을 새 zip으로 묶기 (각 파일은 제 이름으로)
        // --------------------------------------------------
        public bool zip_files(string[] files, string zipfile)
        {
            try
            {
                // File.Create replaces an existing zip; disposing the archive writes it out and
                // closes the stream.
                using (ZipArchive zip = new ZipArchive(File.Create(zipfile), ZipArchiveMode.Create))
                {
                    foreach (string afile in files)
                    {
                        // Entries carry only the file name, so files of the same name from
                        // different folders both go in under one name.
                        zip.CreateEntryFromFile(afile, Path.GetFileName(afile));
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        // --------------------------------------------------
        //   zip의 모든 파일을 폴더에 풀기 (덮어쓰기)
        // --------------------------------------------------
        public bool unzip_files(string zipfile, string folder)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(zipfile))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // Overwrite is on; files extracted before a failure stay in the folder.
                        entry.ExtractToFile(Path.Combine(folder, entry.FullName), true);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
