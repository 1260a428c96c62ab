/*
 * Reads values out of a PSD file by first turning it into an XML description beside it and then
 * answering coded queries against that XML. ConvertToXml sets the shared xmlPath field, and
 * FindLayer, GetValue, GetHeaderDpi and BuildLayerTable all read that file. A public call
 * therefore converts first, queries second and usually ends in RemoveXml, which deletes the XML. A
 * query such as "LAYRAHEAD" splits into a four-letter section, a one-letter search mode and a key.
 * FindLayer uses the mode and key to pick the layer, and GetValue uses the section to read a layer
 * attribute, point data, an effect field, font data, the file header or a file or path lookup.
 * Every result is a string, and marker strings such as "NONE", "NOTYSH" or "No" plus an effect
 * name stand for "nothing applies".
 */
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Threading;
using dp;
using dn;
using App.Paths;
using FileIO;
using App.Records;
using App.Imaging;
using ca;

namespace PsdLayers {
    /// <summary>
    /// Each conversion overwrites the single xmlPath field, so two conversions interleaved on one
    /// instance would query each other's XML.
    /// </summary>
    public class PsdLayerReader {
        /// <summary>
        /// Empty until ConvertToXml sets it to the PSD path plus ".xml". It keeps that value after
        /// RemoveXml has deleted the file.
        /// </summary>
        private String xmlPath = "";

        /// <summary>
        /// Re-reads every Psd_layer node of the XML on each call and returns the first match in
        /// document order, or null. Modes: A is an exact name, B an exact LYID, C a numeric LYID
        /// from key to key+3, E a text layer holding the key, V a text layer holding none of the
        /// words, U a name holding none of the words, F a name containing the key, N and M the
        /// neighbours of an exact name, and any other letter an equal numeric LYNO.
        /// </summary>
        private XmlNode FindLayer(String mode, String key, String alternate = "") {
            XmlNode found = null;
            XmlNodeList layers = XmlQuery2.fed(xmlPath, "gallaro_PSD_info/PSD_LAYERS/Psd_layer", "0", "0", "0", "0", "0", "0", "0", "0");
            String value = "";
            // GetValue has already uppercased the key, so after fbd it can be compared with layer
            // names that are uppercased and passed through fbd the same way. LYID and LYNO values
            // are not uppercased.
            String target = StringHelper.fbd(key);
            switch (mode) {
                case "A":
                    foreach (XmlNode layer in layers) {
                        value = (XmlQuery2.feo(layer, "NAME")).ToUpper();
                        value = StringHelper.fbd(value);
                        if (value == target) {
                            return layer;
                        }

                        // The alternate is used only when it is longer than one character and its
                        // first letter equals the mode. The rest of it is a second key, so mode A
                        // with alternate "ABODY" also accepts a layer named BODY. The second key
                        // is compared without fbd.
                        if (alternate.Length > 1) {
                            if (alternate.Substring(0, 1) == "A") {
                                if (value == alternate.Substring(1)) {
                                    return layer;
                                }
                            }
                        }
                    }

                    break;
                case "B":
                    foreach (XmlNode layer in layers) {
                        value = XmlQuery2.feo(layer, "LYID");
                        if (value == target) {
                            return layer;
                        }

                        if (alternate.Length > 1) {
                            if (alternate.Substring(0, 1) == "B") {
                                if (value == alternate.Substring(1)) {
                                    return layer;
                                }
                            }
                        }
                    }

                    break;
                case "C":
                    foreach (XmlNode layer in layers) {
                        value = XmlQuery2.feo(layer, "LYID");
                        // Takes the first layer whose numeric LYID lies in the closed range [key,
                        // key+3]. With key 12, LYIDs 12, 13, 14 and 15 all qualify, and document
                        // order decides which one is returned.
                        if (StringHelper.fcl(value) >= StringHelper.fcl(target) && StringHelper.fcl(value) <= StringHelper.fcl(target) + 3) {
                            return layer;
                        }
                    }

                    break;
                case "E":
                    foreach (XmlNode layer in layers) {
                        // Only layers whose ISTX is "True" are considered. A key of "0" or ""
                        // returns the first text layer, otherwise the uppercased Font/TEXT must
                        // contain the key.
                        if ((XmlQuery2.feo(layer, "ISTX")) == "True") {
                            if (target == "0" || target == "") {
                                return layer;
                            }

                            value = (XmlQuery2.fep(layer, "Font/TEXT", "0", "0", "0", "0", "0", "0", "0", "0")).ToUpper();
                            if (value.IndexOf(target) >= 0) {
                                return layer;
                            }
                        }
                    }

                    break;
                case "V":
                    // The key is split on '~' into words, and the first text layer whose text
                    // contains none of them is returned. For example, "SALE~NEW" skips every text
                    // layer that mentions SALE or NEW. textHits is only ever tested against zero.
                    List<String> textWords = StringHelper.fbm(target.ToUpper(), 0, '~');
                    int textHits = 0;
                    foreach (XmlNode layer in layers) {
                        if ((XmlQuery2.feo(layer, "ISTX")) == "True") {
                            value = (XmlQuery2.fep(layer, "Font/TEXT", "0", "0", "0", "0", "0", "0", "0", "0")).ToUpper();
                            textHits = 0;
                            foreach (String word in textWords) {
                                if (value.IndexOf(word) >= 0) {
                                    textHits = textHits + 1;
                                }
                            }

                            if (textHits == 0) {
                                return layer;
                            }
                        }
                    }

                    break;
                case "U":
                    // Works like mode V, but it checks the fbd-processed names of all layers, not
                    // just text layers, so a non-text layer can be returned here.
                    List<String> nameWords = StringHelper.fbm(target.ToUpper(), 0, '~');
                    int nameHits = 0;
                    foreach (XmlNode layer in layers) {
                        value = StringHelper.fbd((XmlQuery2.feo(layer, "NAME")).ToUpper());
                        nameHits = 0;
                        foreach (String word in nameWords) {
                            if (value.IndexOf(word) >= 0) {
                                nameHits = nameHits + 1;
                            }
                        }

                        if (nameHits == 0) {
                            return layer;
                        }
                    }

                    break;
                case "F":
                    foreach (XmlNode layer in layers) {
                        value = StringHelper.fbd((XmlQuery2.feo(layer, "NAME")).ToUpper());
                        // This is a substring match, so key "HEAD" also matches a layer named
                        // "HEAD2". An alternate starting with F adds a second substring that is
                        // tried on the same layer before moving on.
                        if (value.IndexOf(target) >= 0) {
                            return layer;
                        }

                        if (alternate.Length > 1) {
                            if (alternate.Substring(0, 1) == "F") {
                                if (value.IndexOf(alternate.Substring(1)) >= 0) {
                                    return layer;
                                }
                            }
                        }
                    }

                    break;
                case "N":
                case "M":
                    // An indexed loop is needed so the neighbours can be reached. Only the first
                    // exact name match counts: M returns the following node and N the preceding
                    // one, and either returns null at the end of the list instead of searching
                    // further.
                    for (int index = 0; index < layers.Count; index++) {
                        value = StringHelper.fbd((XmlQuery2.feo(layers.Item(index), "NAME")).ToUpper());
                        if (value == target) {
                            if (mode == "M") {
                                if (index + 1 < layers.Count) {
                                    return layers.Item(index + 1);
                                }
                                else {
                                    return null;
                                }
                            }
                            else {
                                if (index - 1 >= 0) {
                                    return layers.Item(index - 1);
                                }
                                else {
                                    return null;
                                }
                            }
                        }
                    }

                    break;
                // Any mode letter not listed above lands here, including the "0" that GetValue
                // gets from the query "HEAD001". Layers compare by the numeric value of LYNO.
                default:
                    foreach (XmlNode layer in layers) {
                        value = XmlQuery2.feo(layer, "LYNO");
                        if (StringHelper.fcl(value) == StringHelper.fcl(target)) {
                            return layer;
                        }
                    }

                    break;
            }

            // found is never assigned, so a search without a match returns null.
            return found;
        }

        /// <summary>
        /// Splits the query into parts and reads one value. mainPart "LAYRAHEAD" gives section
        /// "LAYR", mode "A" and key "HEAD", and field names the value to read in that section. Both
        /// query and field are trimmed and uppercased first, so matching is case-insensitive on the
        /// caller's side.
        /// </summary>
        private string GetValue(String query, String fieldName) {
            String result = "NONE";
            String upperQuery = query.Trim().ToUpper();
            String mainPart = StringHelper.fas(upperQuery, "|");
            String field = fieldName.Trim().ToUpper();
            // A main part shorter than five characters has no room for section plus mode, so
            // "NONE" is returned without touching the XML.
            if (mainPart.Length < 5) {
                return result;
            }

            String section = mainPart.Substring(0, 4);
            String key = mainPart.Substring(5);
            String alternate = "";
            // An alternate is taken only when the bar appears after the first character; a query
            // that begins with the bar has no alternate.
            if (upperQuery.IndexOf("|") > 0) {
                alternate = StringHelper.fau(upperQuery, "|");
            }

            // The layer search runs for every section, including HEAD, FILE and PATH, which ignore
            // its result. A key with no match leaves layer null for the reads below.
            XmlNode layer = FindLayer(mainPart.Substring(4, 1), key, alternate);
            switch (section) {
                case "HEAD":
                    // HDPI converts the PSD itself (see GetHeaderDpi), TXML returns the whole root
                    // node, and any other field is read as the file_header attribute of that name.
                    if (field == "HDPI") {
                        result = GetHeaderDpi();
                    }
                    else if (field == "TXML") {
                        XmlNode root = XmlQuery2.fee(xmlPath, "gallaro_PSD_info", "0", "0", "0", "0", "0", "0", "0", "0");
                        result = ReadNodeXml(root, "");
                    }
                    else {
                        result = XmlQuery2.fef(xmlPath, "gallaro_PSD_info/file_header/@" + field, "0", "0", "0", "0", "0", "0", "0", "0");
                    }

                    break;
                case "LAYR":
                    if (field == "TXML") {
                        result = ReadNodeXml(layer, "");
                    }
                    else if (field == "ZTOP") {
                        int height = StringHelper.fcl(XmlQuery2.feo(layer, "HIGT"));
                        result = StringHelper.fcn(StringHelper.fcl(XmlQuery2.feo(layer, "TOPP")) + height / 2d);
                    }
                    else if (field == "ZLFT") {
                        int width = StringHelper.fcl(XmlQuery2.feo(layer, "WITH"));
                        result = StringHelper.fcn(StringHelper.fcl(XmlQuery2.feo(layer, "LEFT")) + width / 2d);
                    }
                    else if (field == "TTOP") {
                        int height = StringHelper.fcl(XmlQuery2.feo(layer, "HIGT"));
                        int top = StringHelper.fcl(XmlQuery2.feo(layer, "TOPP"));
                        int headHeight = StringHelper.fcl(GetValue("HEAD001", "HIGT"));
                        result = StringHelper.fcn(top + height / 2d - headHeight / 2d);
                    }
                    else if (field == "TLFT") {
                        // This is the horizontal version of TTOP and uses the header WITH. For
                        // example, left 40, width 20 and document width 200 give 40 + 10 - 100 =
                        // -50.
                        int width = StringHelper.fcl(XmlQuery2.feo(layer, "WITH"));
                        int left = StringHelper.fcl(XmlQuery2.feo(layer, "LEFT"));
                        int headWidth = StringHelper.fcl(GetValue("HEAD001", "WITH"));
                        result = StringHelper.fcn(left + width / 2d - headWidth / 2d);
                    }
                    else {
                        // Any other field name is read straight from the layer under that name, so
                        // new layer attributes need no new case here.
                        result = XmlQuery2.feo(layer, field);
                    }

                    break;
                case "PONT":
                    // The three point sections differ only in which child of the layer (Point,
                    // PointSet or PointAlpha) the field is read from.
                    result = XmlQuery2.fen(layer, "Point", field);
                    break;
                case "PSET":
                    result = XmlQuery2.fen(layer, "PointSet", field);
                    break;
                case "PALP":
                    result = XmlQuery2.fen(layer, "PointAlpha", field);
                    break;
                // Each effect section maps to the node name under lfx2. The names differ in case,
                // as in "ebbl" versus "DrSh", and XML names are case-sensitive, so they must be
                // kept exactly as written.
                case "DRSH":
                    result = GetEffectValue(layer, "DrSh", field);
                    break;
                case "IRSH":
                    result = GetEffectValue(layer, "IrSh", field);
                    break;
                case "ORGL":
                    result = GetEffectValue(layer, "OrGl", field);
                    break;
                case "IRGL":
                    result = GetEffectValue(layer, "IrGl", field);
                    break;
                case "EBBL":
                    result = GetEffectValue(layer, "ebbl", field);
                    break;
                case "CHFX":
                    result = GetEffectValue(layer, "ChFX", field);
                    break;
                case "SOFI":
                    result = GetEffectValue(layer, "SoFi", field);
                    break;
                case "GRFL":
                    result = GetEffectValue(layer, "GrFl", field);
                    break;
                case "PATT":
                    result = GetEffectValue(layer, "patternFill", field);
                    break;
                case "FRFX":
                    result = GetEffectValue(layer, "FrFX", field);
                    break;
                case "TYSH":
                    // A layer whose ISTX is "False" has no Font data, so it gets the "NOTYSH"
                    // marker. TXML returns the whole Font node and other fields read Font/field.
                    if ((XmlQuery2.feo(layer, "ISTX")) == "False") {
                        result = "NOTYSH";
                    }
                    else if (field == "TXML") {
                        result = ReadNodeXml(layer, "Font");
                    }
                    else {
                        result = XmlQuery2.fep(layer, "Font/" + field, "0", "0", "0", "0", "0", "0", "0", "0");
                    }

                    break;
                case "FILE":
                    // This uses the original, untrimmed query from its fifth character on, so the
                    // file name keeps its case. It is joined to the XML's folder with a backslash,
                    // so "FILEimg.png" next to C:\a\x.psd.xml becomes C:\a\img.png.
                    String filePath = System.IO.Path.GetDirectoryName(xmlPath) + "\\" + query.Substring(4);
                    result = new RecordItem().ResolveFileQuery(filePath, field);
                    break;
                case "PATH":
                    // The whole raw query goes to PathResolver, including the "PATH" prefix.
                    result = new PathResolver().RunQuery(query, field);
                    break;
            }

            // A section not named above leaves the result as "NONE".
            return result;
        }

        /// <summary>
        /// Reads a node, or the child at path, through PathResolver.ReadXmlValue with empty extra
        /// arguments. An empty path reads the node itself.
        /// </summary>
        private string ReadNodeXml(XmlNode node, String path) {
            return PathResolver.ReadXmlValue(node, path, "", "");
        }

        /// <summary>
        /// Reads one field of one layer effect stored under BlendingOptions/Resources/lfx2. A
        /// missing effect returns "No" plus the effect name, such as "NoDrSh". A field code not in
        /// the switch returns "NOLayerInfo*".
        /// </summary>
        private string GetEffectValue(XmlNode layer, String effect, String field) {
            String result = "NOLayerInfo*";
            String part;
            XmlNode effectNode =
                XmlQuery2.feh(layer, "BlendingOptions/Resources/lfx2/" + effect, "0", "0", "0", "0", "0", "0", "0", "0");
            if (effectNode == null) {
                return "No" + effect;
            }

            switch (field) {
                case "ENAB":
                    result = XmlQuery2.fep(effectNode, "enab", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "BLMD":
                    result = XmlQuery2.fep(effectNode, "Md/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                // Each channel (Rd, Grn, Bl) is parsed by StringHelper.fck, rounded to an integer
                // and formatted by CodeParser.ejm with 2. The pieces are joined in red, green,
                // blue order. Math.Round rounds halves to even, so 127.5 gives 128 and 128.5 also
                // gives 128. Convert.ToInt32 throws if the value is beyond the int range.
                case "CLOR":
                    result = "";
                    part = XmlQuery2.fep(effectNode, "Clr/Rd", "0", "0", "0", "0", "0", "0", "0", "0");
                    result = result + CodeParser.ejm(System.Convert.ToInt32(System.Math.Round(StringHelper.fck(part), 0)), 2);
                    part = XmlQuery2.fep(effectNode, "Clr/Grn", "0", "0", "0", "0", "0", "0", "0", "0");
                    result = result + CodeParser.ejm(System.Convert.ToInt32(System.Math.Round(StringHelper.fck(part), 0)), 2);
                    part = XmlQuery2.fep(effectNode, "Clr/Bl", "0", "0", "0", "0", "0", "0", "0", "0");
                    result = result + CodeParser.ejm(System.Convert.ToInt32(System.Math.Round(StringHelper.fck(part), 0)), 2);
                    break;
                case "OPCT":
                    result = XmlQuery2.fep(effectNode, "Opct/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "LAGL":
                    result = XmlQuery2.fep(effectNode, "lagl/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "UGLG":
                    result = XmlQuery2.fep(effectNode, "uglg", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "DSTN":
                    result = XmlQuery2.fep(effectNode, "Dstn/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "BLUR":
                    result = XmlQuery2.fep(effectNode, "blur/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "CKMT":
                    result = XmlQuery2.fep(effectNode, "Ckmt/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "NOSE":
                    result = XmlQuery2.fep(effectNode, "Nose/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "ANTA":
                    result = XmlQuery2.fep(effectNode, "AntA", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "TRNS":
                    result = XmlQuery2.fep(effectNode, "TrnS/Nm", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "CONC":
                    result = XmlQuery2.fep(effectNode, "layerConceals", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "GLWT":
                    result = XmlQuery2.fep(effectNode, "GlwT/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "SHDN":
                    result = XmlQuery2.fep(effectNode, "ShdN/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "INPR":
                    result = XmlQuery2.fep(effectNode, "Inpr/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "GLWS":
                    result = XmlQuery2.fep(effectNode, "glwS/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "BVLS":
                    result = XmlQuery2.fep(effectNode, "bvlS/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "BVLT":
                    result = XmlQuery2.fep(effectNode, "bvlT/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "SRGR":
                    result = XmlQuery2.fep(effectNode, "srgR/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "BVLD":
                    result = XmlQuery2.fep(effectNode, "bvlD/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "SFTN":
                    result = XmlQuery2.fep(effectNode, "Sftn/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "LALD":
                    result = XmlQuery2.fep(effectNode, "Lald/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "GLOS":
                    result = XmlQuery2.fep(effectNode, "antialiasGloss", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "HGLM":
                    result = XmlQuery2.fep(effectNode, "hglM/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "HGLO":
                    result = XmlQuery2.fep(effectNode, "hglO/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                // Uses the same three-channel encoding as CLOR, read from hglC.
                case "HGLC":
                    result = "";
                    part = XmlQuery2.fep(effectNode, "hglC/Rd", "0", "0", "0", "0", "0", "0", "0", "0");
                    result = result + CodeParser.ejm(System.Convert.ToInt32(System.Math.Round(StringHelper.fck(part), 0)), 2);
                    part = XmlQuery2.fep(effectNode, "hglC/Grn", "0", "0", "0", "0", "0", "0", "0", "0");
                    result = result + CodeParser.ejm(System.Convert.ToInt32(System.Math.Round(StringHelper.fck(part), 0)), 2);
                    part = XmlQuery2.fep(effectNode, "hglC/Bl", "0", "0", "0", "0", "0", "0", "0", "0");
                    result = result + CodeParser.ejm(System.Convert.ToInt32(System.Math.Round(StringHelper.fck(part), 0)), 2);
                    break;
                case "SDWM":
                    result = XmlQuery2.fep(effectNode, "sdwM/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "SDWO":
                    result = XmlQuery2.fep(effectNode, "sdwO/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                // Uses the same three-channel encoding as CLOR, read from sdwC.
                case "SDWC":
                    result = "";
                    part = XmlQuery2.fep(effectNode, "sdwC/Rd", "0", "0", "0", "0", "0", "0", "0", "0");
                    result = result + CodeParser.ejm(System.Convert.ToInt32(System.Math.Round(StringHelper.fck(part), 0)), 2);
                    part = XmlQuery2.fep(effectNode, "sdwC/Grn", "0", "0", "0", "0", "0", "0", "0", "0");
                    result = result + CodeParser.ejm(System.Convert.ToInt32(System.Math.Round(StringHelper.fck(part), 0)), 2);
                    part = XmlQuery2.fep(effectNode, "sdwC/Bl", "0", "0", "0", "0", "0", "0", "0", "0");
                    result = result + CodeParser.ejm(System.Convert.ToInt32(System.Math.Round(StringHelper.fck(part), 0)), 2);
                    break;
                case "MPGS":
                    result = XmlQuery2.fep(effectNode, "MpgS/Nm", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "TXTR":
                    result = XmlQuery2.fep(effectNode, "useTexture", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "INVT":
                    result = XmlQuery2.fep(effectNode, "InvT", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "ALGN":
                    result = XmlQuery2.fep(effectNode, "Algn", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "TSCL":
                    result = XmlQuery2.fep(effectNode, "Scl/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "TDEP":
                    result = XmlQuery2.fep(effectNode, "textureDepth/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "PTRN":
                    result = XmlQuery2.fep(effectNode, "Ptrn/Nm", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "INVR":
                    result = XmlQuery2.fep(effectNode, "Invr", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "GRAD":
                    result = XmlQuery2.fep(effectNode, "Grad/Nm", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "ANGL":
                    result = XmlQuery2.fep(effectNode, "Angl/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "TYPE":
                    result = XmlQuery2.fep(effectNode, "Type/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "RVRS":
                    result = XmlQuery2.fep(effectNode, "Rvrs", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "FRSZ":
                    result = XmlQuery2.fep(effectNode, "Sz/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "STYL":
                    result = XmlQuery2.fep(effectNode, "Styl/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
                case "PNCT":
                    result = XmlQuery2.fep(effectNode, "PntT/Value", "0", "0", "0", "0", "0", "0", "0", "0");
                    break;
            }

            return result;
        }

        /// <summary>
        /// The PSD path is the XML path with every ".xml" removed. The PSD is copied to a sibling
        /// with a fixed suffix, the copy is converted to JPEG, the DPI is read from that JPEG, and
        /// both temporaries are deleted. Every exception is swallowed, so a failure before the read
        /// returns "0".
        /// </summary>
        private String GetHeaderDpi() {
            float dpi = 0f;
            try {
                String psdPath = xmlPath.Replace(".xml", "");
                String jpgCopy = psdPath + "5166.jpg";
                String psdCopy = psdPath + "5166.psd";
                FileHelper.CopyFile(psdPath, psdCopy, true);
                new PsdConverter().ConvertPsdToJpeg(psdCopy, jpgCopy);
                dpi = new FileHelper().GetImageDpi(jpgCopy);
                FileHelper.DeletePath(psdCopy);
                FileHelper.DeletePath(jpgCopy);
            }
            catch {
            }

            return "" + dpi;
        }

        /// <summary>
        /// Sets xmlPath and writes the points text file that the converter reads. Only items whose
        /// Target contains "LST" and whose Source contains "PONT" add points. Returns "OK" when the
        /// XML exists afterwards and "NoExistsFile" when it does not.
        /// </summary>
        private String ConvertToXml(String psdPath, List<RecordItem> items) {
            String pointsFile = psdPath + ".txt";
            xmlPath = psdPath + ".xml";
            StringBuilder pointsText = new StringBuilder();
            // lastName starts at a sentinel that no real name equals, which tells the loop that no
            // line has been written yet. The first group therefore gets no leading line break.
            // layerName and points are overwritten before they are read.
            String lastName = "###这是图层名称###";
            String layerName = "新取的图层名称";
            String points = "点的坐标";
            int attempt;
            if (items != null) {
                foreach (RecordItem item in items) {
                    if ((item.Target).IndexOf("LST") >= 0 && (item.Source).IndexOf("PONT") >= 0) {
                        // The name is cut from Source by StringHelper.faz using "PONTA" and the
                        // bar, then passed through fbd so that it compares the way FindLayer
                        // compares names.
                        layerName = StringHelper.fbd(StringHelper.faz((item.Source), "PONTA", "|"));
                        points = StringHelper.fau((item.Source), "|");
                        // Consecutive items for the same layer share one line, and their points
                        // are appended with no separator. For example, HEAD with p1, then HEAD
                        // with p2, then BODY with p3 give "HEAD|p1p2\r\nBODY|p3". A name that
                        // comes back after another layer starts a new line.
                        if (lastName == layerName) {
                            pointsText.Append("" + points);
                        }
                        else {
                            if (lastName != "###这是图层名称###") {
                                pointsText.Append("\r\n");
                            }

                            pointsText.Append("" + layerName);
                            pointsText.Append("|");
                            pointsText.Append("" + points);
                        }

                        lastName = layerName;
                    }
                }
            }

            // The file is written in GB2312 even when there are no items, in which case it is
            // empty.
            FileHelper.WriteTextFile(pointsFile, pointsText.ToString(), "GB2312");
            gallaroPsd.Main2Xml.PsdToXml(psdPath, xmlPath, pointsFile);
            // After the first conversion, up to four more are tried while the XML is still
            // missing, each followed by a one-second sleep. A PSD that never converts therefore
            // costs five calls and about four seconds.
            for (attempt = 0; (!File.Exists(xmlPath)) && attempt < 4; attempt++) {
                gallaroPsd.Main2Xml.PsdToXml(psdPath, xmlPath, pointsFile);
                Thread.Sleep(1000);
            }

            // The points file is deleted whether or not the conversion succeeded.
            FileHelper.DeletePath(pointsFile);
            if (!(File.Exists(xmlPath))) {
                return "NoExistsFile";
            }

            return "OK";
        }

        /// <summary>
        /// Deletes the current XML. When the first line of a fixed marker file equals a fixed
        /// value, a copy named xmlPath plus ".xml" is kept first.
        /// </summary>
        private void RemoveXml() {
            if (FileHelper.ReadFirstLine("c:\\ksdata\\288886.rar", "GB2312") == "zhaolin") {
                FileHelper.CopyFile(xmlPath, xmlPath + ".xml", true);
            }

            FileHelper.DeletePath(xmlPath);
        }

        /// <summary>
        /// Converts with no points, then returns a tab-separated table with a header row and one
        /// row per layer, or "" if no XML appeared. The header letters match the FindLayer modes
        /// that search name (A), LYID (B) and text (E). Rows are numbered from 0 in document order.
        /// </summary>
        public string BuildLayerTable(String psdPath) {
            StringBuilder table = new StringBuilder();
            if (ConvertToXml(psdPath, null) == "NoExistsFile") {
                return "";
            }

            String separator = "\t";
            String cell = "";
            int number = 0;
            table.Append("No");
            table.Append(separator);
            table.Append("AName");
            table.Append(separator);
            table.Append("BBBID");
            table.Append(separator);
            table.Append("可见");
            table.Append(separator);
            table.Append("E文字");
            table.Append("\r\n");
            foreach (XmlNode layer in XmlQuery2.fed(xmlPath, "gallaro_PSD_info/PSD_LAYERS/Psd_layer", "0", "0", "0", "0", "0", "0", "0", "0")) {
                table.Append("" + number);
                table.Append(separator);
                cell = StringHelper.fbd((XmlQuery2.feo(layer, "NAME")).ToUpper());
                table.Append(cell);
                table.Append(separator);
                cell = XmlQuery2.feo(layer, "LYID");
                table.Append(cell);
                table.Append(separator);
                cell = XmlQuery2.feo(layer, "VISB");
                table.Append(cell);
                table.Append(separator);
                cell = XmlQuery2.feo(layer, "ISTX");
                // For text layers the fifth column shows the Font/TEXT content, and other layers
                // show their ISTX value. A row could read "0\tHEAD\t5\tTrue\tFalse".
                if (cell == "True") {
                    cell = XmlQuery2.fep(layer, "Font/TEXT", "0", "0", "0", "0", "0", "0", "0", "0");
                }

                table.Append(cell);
                table.Append("\r\n");
                number = number + 1;
            }

            // A copy of the XML is left at a fixed path before RemoveXml deletes the original.
            // Each call overwrites that copy.
            String copyPath = "c:\\ksdata\\pddd.xml";
            FileHelper.CopyFile(xmlPath, copyPath, true);
            RemoveXml();
            return table.ToString();
        }

        /// <summary>
        /// Wraps the query in a single RecordItem so that ConvertToXml can pick up PONT points
        /// named by it. Unlike the other entry points, it does not call RemoveXml, so the XML stays
        /// beside the PSD.
        /// </summary>
        public string LookupLayerValue(String psdPath, String query, String field) {
            List<RecordItem> items = new List<RecordItem>();
            items.Add(new RecordItem());
            items[0].Note = "";
            items[0].Mode = "";
            items[0].Format = "";
            items[0].Title = "";
            items[0].Target = field;
            items[0].Source = query;
            items[0].Order = 1;
            if (ConvertToXml(psdPath, items) == "OK") {
                return GetValue(query, field);
            }

            return "noxmlfile";
        }

        /// <summary>
        /// Converts once for all items, then answers each item with GetValue using Source as the
        /// query and Target as the field. On failure every entry is the status string, so the list
        /// always has one value per item in the same order, for example three "NoExistsFile" for
        /// three items.
        /// </summary>
        private List<String> ResolveValues(List<RecordItem> items, String psdPath, int count) {
            List<String> values = new List<string>();
            String status = ConvertToXml(psdPath, items);
            String value;
            for (int index = 0; index < items.Count; index++) {
                if (status == "OK") {
                    value = GetValue((items[index].Source), (items[index].Target));
                }
                else {
                    value = status;
                }

                values.Add(value);
            }

            RemoveXml();
            return values;
        }

        /// <summary>
        /// The text is split into RecordItems by RecordItem.ParseList on '◎'. The returned values
        /// line up by index with those parsed items.
        /// </summary>
        public List<string> ResolveLayerValuesFromText(String psdPath, String text, int count) {
            List<RecordItem> items = RecordItem.ParseList(text, '◎');
            List<String> values = ResolveValues(items, psdPath, count);
            RemoveXml();
            return values;
        }
    }
}
