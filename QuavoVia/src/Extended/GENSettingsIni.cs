/*
 * Reads an INI file and returns entries from its URLS section under short names; for example,
 * LINK_HELP becomes LinkHelp. A missing file gives an empty dictionary, and so does any exception,
 * which also discards keys already copied.
 */
using System;
using System.Collections.Generic;

namespace QuavoVia.Extended
{
    public class GENSettingsIni
    {
        public Dictionary<string, string> LoadAllContent(string _fileUsing)
        {
            try
            {
                Dictionary<string, string> _tResult = new Dictionary<string, string>();
                List<ComboBoxItem> _listProtocols = new List<ComboBoxItem>();
                if (System.IO.File.Exists(_fileUsing))
                {
                    var parser = new IniParser.FileIniDataParser();
                    // Makes the parser treat lines starting with # as comments.
                    parser.Parser.Configuration.CommentString = "#";
                    IniParser.Model.IniData _dtaGerFile = parser.ReadFile(_fileUsing);

                    //URL
                    if (_dtaGerFile["URLS"]["LINK_RESETPASSWORD"] != null)
                    {
                        // Only keys present in the file are added. Absent ones are left out rather
                        // than stored as null, so reading a missing one by indexer throws
                        // KeyNotFoundException.
                        _tResult["LinkReset"] = _dtaGerFile["URLS"]["LINK_RESETPASSWORD"];
                    }
                    if (_dtaGerFile["URLS"]["LINK_SIGNUP"] != null)
                    {
                        _tResult["LinkSignup"] = _dtaGerFile["URLS"]["LINK_SIGNUP"];
                    }
                    if (_dtaGerFile["URLS"]["LINK_CHANGEPASSWORD"] != null)
                    {
                        _tResult["LinkChangePassword"] = _dtaGerFile["URLS"]["LINK_CHANGEPASSWORD"];
                    }
                    if (_dtaGerFile["URLS"]["LINK_RENEW"] != null)
                    {
                        _tResult["LinkRenew"] = _dtaGerFile["URLS"]["LINK_RENEW"];
                    }
                    if (_dtaGerFile["URLS"]["LINK_HELP"] != null)
                    {
                        _tResult["LinkHelp"] = _dtaGerFile["URLS"]["LINK_HELP"];
                    }
                    if (_dtaGerFile["URLS"]["LINK_PARAMS"] != null)
                    {
                        _tResult["LinkParams"] = _dtaGerFile["URLS"]["LINK_PARAMS"];
                    }
                }
                return _tResult;
            }
            catch (Exception)
            {
                // Parse errors and any other exception collapse to an empty result, the same as a
                // missing file.
                return new Dictionary<string, string>();
            }
        }
    }
}
