/*
 * Reads a Flash XFL document and answers text queries about its document header, layers, frames,
 * shapes, symbol and bitmap instances, text fields and library files. Open creates a work folder
 * and gets DOMDocument.xml into it, either by extracting the source as a zip archive or by running
 * a Flash executable on a generated JSFL script, and then caches the timeline's layers.
 * QueryProperty decodes a target code into a layer and a frame, then switches on a four-letter
 * category and a property to read attributes or XPath results, returning every answer, failures
 * included, as a string. The public entry points open the source, run one or more queries, then
 * call Cleanup.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using dn;
using FileIO;
using dp;
using App.Records;
using cc;
using App.Paths;

namespace XflExport
{
    public class XflExporter
    {
        /// <summary>
        /// Snapshot of one DOMLayer element, filled once by ReadLayers: the node itself for later
        /// XPath queries, its position in the layer list, and its attributes as raw strings. Locked
        /// is "false" when the attribute is absent, and the layer type is derived there when the
        /// XML does not give one.
        /// </summary>
        private class LayerInfo
        {
            /// <summary>
            /// The DOMLayer element; ReadFrames and several LAYR properties query beneath or on it
            /// directly.
            /// </summary>
            private XmlNode node;
            /// <summary>
            /// Zero-based position in the layers array; the M and N target forms step to the layer
            /// just above or below by this index.
            /// </summary>
            private int index;
            private string name;
            private string color;
            private string locked;
            private string autoNamed;
            private string layerType;
            private string animationType;
            private string extra;
            public XmlNode GetNode() { return node; }
            public void SetNode(XmlNode value) { node = value; }
            public int GetIndex() { return index; }
            public void SetIndex(int value) { index = value; }
            public string GetName() { return name; }
            public void SetName(string value) { name = value; }
            public string GetColor() { return color; }
            public void SetColor(string value) { color = value; }
            public string GetLocked() { return locked; }
            public void SetLocked(string value) { locked = value; }
            public string GetAutoNamed() { return autoNamed; }
            public void SetAutoNamed(string value) { autoNamed = value; }
            public string GetLayerType() { return layerType; }
            public void SetLayerType(string value) { layerType = value; }
            public string GetAnimationType() { return animationType; }
            public void SetAnimationType(string value) { animationType = value; }
            public string GetExtra() { return extra; }
            public void SetExtra(string value) { extra = value; }
        }

        /// <summary>
        /// One DOMFrame of a layer as read by ReadFrames: its order among the layer's frame
        /// elements, the timeline frame where it starts, how many frames it spans, and the node for
        /// attribute and element queries.
        /// </summary>
        private class FrameInfo
        {
            /// <summary>
            /// Order of the DOMFrame element within its layer, not a timeline frame number.
            /// </summary>
            private int position;
            /// <summary>
            /// Timeline frame number from the element's index attribute, as StringHelper.fcl yields
            /// it.
            /// </summary>
            private int startFrame;
            /// <summary>
            /// Span in frames; ReadFrames raises zero or negative values to 1, so every frame
            /// covers at least its start frame.
            /// </summary>
            private int duration;
            private XmlNode node;

            public int GetPosition() { return position; }
            public void SetPosition(int value) { position = value; }
            public int GetStartFrame() { return startFrame; }
            public void SetStartFrame(int value) { startFrame = value; }
            public int GetDuration() { return duration; }
            public void SetDuration(int value) { duration = value; }
            public XmlNode GetNode() { return node; }
            public void SetNode(XmlNode value) { node = value; }
        }


        /// <summary>
        /// Both paths are set by Open and used by later queries; workDir ends with "/" so file
        /// names can be appended directly.
        /// </summary>
        string workDir = "";
        string documentPath = "";

        /// <summary>
        /// Layer cache from the last Open; null when the document has no layers or could not be
        /// read, which QueryProperty reports as "NoLayers".
        /// </summary>
        LayerInfo[] layers;
        /// <summary>
        /// True when the document came from extracting the archive and false when it came from the
        /// Flash script; position and size queries read different attributes in each case.
        /// </summary>
        bool isExtracted = true;
        /// <summary>
        /// Guard for the paired fallbacks (ALPH and ALPS, SLFT and STOP to LEFT and TOPP) so a
        /// query can retry another property once instead of recursing without end. Only RunQueries
        /// clears it, before each item.
        /// </summary>
        bool fallbackUsed;

        /// <summary>
        /// Prepares the work folder and DOMDocument.xml, then caches layers. Returns false when any
        /// step throws or when the document file is still missing after the wait; callers must not
        /// query when this fails.
        /// </summary>
        private bool Open(string sourcePath, string flashPath = "")
        {
            try
            {
                // Builds a unique folder beside the source: its directory with forward slashes,
                // then "/FLAX", the current minutes and seconds, and StringHelper.fcf(15). For a
                // source in C:\work the folder looks like C:/work/FLAX0512…/ and DOMDocument.xml
                // lands directly inside it.
                workDir = Path.GetDirectoryName(sourcePath);
                workDir = workDir.Replace(@"\", @"/") + "/FLAX" + DateTime.Now.ToString("mmss") + StringHelper.fcf(15) + "/";
                documentPath = workDir + "DOMDocument.xml";

                // An empty flashPath selects the archive route; any other value is treated as the
                // path of the Flash executable to run.
                if (flashPath == "")
                {
                    FileHelper helper = new FileHelper();
                    // The source file is extracted as a zip archive, so DOMDocument.xml appears at
                    // the top of workDir.
                    helper.ExtractZip(sourcePath, workDir);
                    isExtracted = true;
                }
                else
                {
                    // The script route must create the folder itself, because Flash only writes
                    // the output file and does not create folders.
                    isExtracted = false;
                    FileHelper.EnsureDirectory(workDir);
                    string scriptPath = workDir + "/fls2xml.jsfl";
                    // The middle of the script comes from a template file next to the executable,
                    // read as GB2312 text with empty lines dropped.
                    string templatePath = Application.StartupPath + @"\370089.rar";
                    StringBuilder script = new StringBuilder();
                    // The script opens the source document first, using the file URI form that
                    // ToFileUri builds.
                    script.Append("fl.openDocument('"); script.Append(ToFileUri(sourcePath)); script.Append("'); ");
                    script.Append("\r\n");
                    List<string> templateLines = FileHelper.ReadAllNonEmptyLines(templatePath, "GB2312");
                    // Copies all template lines except the last one (the loop stops at Count - 1),
                    // so with five lines only the first four are used.
                    for (int i = 0; i < templateLines.Count - 1; i++)
                    {
                        script.Append(templateLines[i]); script.Append("\r\n");
                    }
                    // The last statement saves the Flash output panel to documentPath, which is
                    // how DOMDocument.xml comes to exist in this route.
                    script.Append("fl.outputPanel.save('"); script.Append(ToFileUri(documentPath)); script.Append("'); ");
                    FileHelper.WriteTextFile(scriptPath, script.ToString(), "GB2312");
                    // StartProcess does not wait for Flash to finish, so the code below polls for
                    // the output file.
                    StartProcess(flashPath, scriptPath);
                    // Polls once a second for up to 20 seconds while the file is missing, then
                    // waits one more second to give Flash time to finish writing a file that has
                    // only just appeared.
                    for (int i = 0; !File.Exists(documentPath) && i < 20; i++)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                    System.Threading.Thread.Sleep(1000);
                }

                // Reached on both routes; a missing document means extraction or the script
                // produced nothing usable.
                if (!File.Exists(documentPath)) { return false; }

                // Layers are read only after the document exists; every later query depends on
                // this cache.
                layers = ReadLayers();
                return true;
            }
            catch { }
            return false;
        }
        private static string ToFileUri(string path)
        {
            string uri = path.Replace(":", "|").Replace(@"\", "/");
            return "file:///" + uri;
        }

        /// <summary>
        /// Starts a process without waiting for it. A start failure is shown in a message box
        /// instead of being thrown, so Open carries on to its polling loop and then returns false
        /// when no output appears.
        /// </summary>
        private static void StartProcess(string fileName, string arguments = "")
        {
            Process process = new Process();
            try
            {
                process.StartInfo.FileName = fileName;
                // An empty argument string leaves StartInfo.Arguments at its default, so the
                // program starts with no arguments.
                if (arguments != "") { process.StartInfo.Arguments = arguments; }
                process.Start();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        /// <summary>
        /// With keepFiles 0 the whole work folder is deleted; any other value keeps it. Either way,
        /// processes named "flash" are ended, including any Flash run started by Open's script
        /// route.
        /// </summary>
        private void Cleanup(int keepFiles = 0)
        {
            if (keepFiles == 0)
            { FileHelper.DeletePath(workDir); }

            FileHelper.KillProcessByName("flash");
        }


        /// <summary>
        /// Loads every DOMLayer of the document's DOMTimeline through the XFL namespace with prefix
        /// f and builds the LayerInfo array in document order. Returns null when the query returns
        /// null or finds no layers.
        /// </summary>
        private LayerInfo[] ReadLayers()
        {
            string layerPath = "f:DOMDocument/f:timelines/f:DOMTimeline/f:layers/f:DOMLayer";
            XmlNodeList nodes = XmlQuery2.fed(documentPath, layerPath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
            if (nodes == null) { return null; }
            LayerInfo[] result = new LayerInfo[nodes.Count];
            // Carries the previous layer's final type so that a layer without its own layerType
            // can be classed by the layer directly before it.
            string previousType = "normal";
            for (int i = 0; i < nodes.Count; i++)
            {
                result[i] = new LayerInfo();
                result[i].SetNode(nodes[i]);
                result[i].SetIndex(i);
                result[i].SetName(XmlQuery2.feo(nodes[i], "name"));
                result[i].SetColor(XmlQuery2.feo(nodes[i], "color"));
                result[i].SetLocked(XmlQuery2.feo(nodes[i], "locked"));
                // An absent or empty locked attribute, as XmlQuery2.fez judges it, is stored as
                // "false".
                if (XmlQuery2.fez(result[i].GetLocked())) { result[i].SetLocked("false"); }
                result[i].SetAutoNamed(XmlQuery2.feo(nodes[i], "autoNamed"));
                result[i].SetLayerType(XmlQuery2.feo(nodes[i], "layerType"));
                // A layer without a layerType counts as "normal", unless the previous layer is a
                // guide or mask and this layer's parentLayerIndex equals that layer's index. For
                // example, a mask at index 2 followed by a layer whose parentLayerIndex is "2"
                // makes that layer "masked".
                if (XmlQuery2.fez(result[i].GetLayerType()))
                {
                    string parentIndex = XmlQuery2.feo(nodes[i], "parentLayerIndex");
                    result[i].SetLayerType("normal");
                    if (previousType == "guide") { if (parentIndex == (i - 1).ToString()) { result[i].SetLayerType("guided"); } }
                    if (previousType == "mask") { if (parentIndex == (i - 1).ToString()) { result[i].SetLayerType("masked"); } }
                }
                // Stores the derived type, not the raw attribute, so a layer following a "guided"
                // or "masked" layer is never promoted itself and stays "normal".
                previousType = result[i].GetLayerType();
                result[i].SetAnimationType(XmlQuery2.feo(nodes[i], "animationType"));
            }

            if (nodes.Count == 0) return null;
            return result;
        }

        /// <summary>
        /// Linear search returning the first layer whose name equals the requested one after both
        /// pass through StringHelper.fbd; null when none matches. It reads the layers cache, which
        /// must already be set.
        /// </summary>
        private LayerInfo FindLayerByName(string name)
        {
            string key = StringHelper.fbd(name);
            foreach (var item in layers)
            {
                if (StringHelper.fbd(item.GetName()) == key) { return item; }
            }
            return null;
        }

        /// <summary>
        /// Reads the layer's f:frames/f:DOMFrame children in document order into FrameInfo objects.
        /// It queries the XML again on each call, so code that asks for frames several times pays
        /// for the query each time.
        /// </summary>
        private FrameInfo[] ReadFrames(LayerInfo layer)
        {
            if (layer == null) { return null; }
            XmlNodeList nodes = XmlQuery2.feg(layer.GetNode(), "f:frames/f:DOMFrame", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
            if (nodes == null) { return null; }
            FrameInfo[] frames = new FrameInfo[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                frames[i] = new FrameInfo();
                frames[i].SetNode(nodes[i]);
                frames[i].SetPosition(i);
                frames[i].SetStartFrame(StringHelper.fcl(XmlQuery2.feo(nodes[i], "index")));
                frames[i].SetDuration(StringHelper.fcl(XmlQuery2.feo(nodes[i], "duration")));
                // A missing or non-positive duration becomes 1. For example, a frame with index 10
                // and no duration then covers frame 10 only.
                if (frames[i].GetDuration() <= 0) { frames[i].SetDuration(1); }
            }
            return frames;
        }

        /// <summary>
        /// Looks up the frame covering a zero-based timeline frame number in one layer; null when
        /// the layer is null or nothing covers that number.
        /// </summary>
        private FrameInfo FindFrameInLayer(int frameNo, LayerInfo layer)
        {
            FrameInfo[] frames = ReadFrames(layer);
            return FindFrame(frameNo, frames);
        }

        /// <summary>
        /// Returns the first frame whose range start to start + duration - 1 contains frameNo. For
        /// example, a frame starting at 5 with duration 3 matches 5, 6 and 7 but not 8.
        /// </summary>
        private FrameInfo FindFrame(int frameNo, FrameInfo[] frames)
        {
            if (frames == null) { return null; }
            foreach (FrameInfo item in frames)
            {
                if (frameNo >= item.GetStartFrame() && frameNo < (item.GetStartFrame() + item.GetDuration()))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Answers one query. The target holds a code, optionally followed by "|" and a selector;
        /// the code's first four characters name the category (HEAD, LAYR, FRAM, SHAP, INST, TEXT,
        /// SYMB, LIBR, FILE, PATH). Later characters pick a layer and a frame, and the upper-cased
        /// property picks what to read. Results are always strings: "NONE" when nothing applies, or
        /// sentinels such as "NoLayers", "NoFrame" and "NoShape" when a lookup fails.
        /// </summary>
        private string QueryProperty(string target, string property)
        {
            string text;
            // Default answer for unknown categories or properties and for codes that are too
            // short.
            string result = "NONE";
            string code = StringHelper.fas(target.Trim(), "|");
            string subPath = StringHelper.fav(target.Trim(), "|");
            string selector = "0";
            // The selector stays "0" unless "|" appears after the first character of the target;
            // it is then derived from the upper-cased target and steers instance choice and
            // keyframe time windows.
            if (target.IndexOf("|") > 0) { selector = StringHelper.fau(target.Trim().ToUpper(), "|"); }
            string category = code.Length >= 4 ? code.Substring(0, 4) : "";
            string prop = property.Trim().ToUpper();
            // Property names shorter than four characters are refused except for SYMB, whose
            // properties are two-digit numbers such as "01".
            if (prop.Length < 4 && category != "SYMB") { return result; }
            if (layers == null) { return "NoLayers"; }
            if (code.Length < 4) { return result; }
            int layerIndex = 0;
            int frameIndex = 0;
            // For codes longer than five characters, characters 4 and 5 go through
            // StringHelper.fcl as the layer index. An index past the last layer returns "NOLayer*"
            // followed by that index.
            if (code.Length > 5)
            {
                layerIndex = StringHelper.fcl(code.Substring(4, 2));
                if (layerIndex >= layers.Length - 0) { return "NOLayer*" + layerIndex; }
            }
            LayerInfo layer = layers[layerIndex];
            // When character 4 is "A", the layer is found by the name that starts at character 8
            // instead of by number.
            if (code.Length > 7 && code.Substring(4, 1) == "A")
            {
                string layerName = code.Trim().Substring(8);
                layer = FindLayerByName(layerName);
                if (layer == null) { return "NOLayerByName"; }
                layerIndex = layer.GetIndex();
            }
            // "M" finds the named layer and then uses the layer just before it; a named layer at
            // index 0 has no such layer and returns "NOLayerByNameM".
            if (code.Length > 7 && code.Substring(4, 1) == "M")
            {
                string layerName = code.Trim().Substring(8);
                layer = FindLayerByName(layerName);

                if (layer == null) { return "NOLayerByName"; }
                layerIndex = layer.GetIndex() - 1;
                if (layerIndex < 0) return "NOLayerByNameM";
                layer = layers[layerIndex];
            }
            // "N" finds the named layer and then uses the layer just after it, returning
            // "NOLayerByNameN" when the named layer is the last one.
            if (code.Length > 7 && code.Substring(4, 1) == "N")
            {
                string layerName = code.Trim().Substring(8);
                layer = FindLayerByName(layerName);
                if (layer == null) { return "NOLayerByName"; }
                layerIndex = layer.GetIndex() + 1;
                if (layerIndex >= layers.Length) { return "NOLayerByNameN"; }
                layer = layers[layerIndex];
            }
            int letterIndex = 0;
            // Characters 6 and 7 give a one-based frame number. If character 6 is a letter A to N,
            // the number is 100 + 10 × letter position + the digit at character 7. For example,
            // "C5" gives 100 + 20 + 5 = 125 when StringHelper.fcl reads "5" as 5.
            if (code.Length > 7)
            {
                frameIndex = StringHelper.fcl(code.Substring(6, 2));
                letterIndex = "ABCDEFGHIJKLMN".IndexOf(code.Substring(6, 1));
                if (letterIndex >= 0)
                { frameIndex = 100 + letterIndex * 10 + StringHelper.fcl(code.Substring(7, 1)); }
            }
            if (layerIndex <= 0) layerIndex = 0;
            // Converts the one-based frame number to the zero-based numbers that FindFrame
            // compares against, so both "01" and a code without frame digits look up frame 0.
            frameIndex = frameIndex - 1;
            if (frameIndex < 0) frameIndex = 0;
            // The frame is looked up before the category switch even for categories that do not
            // use it; categories that need it return their own "NoFrame" sentinel when it is null.
            FrameInfo frame = FindFrameInLayer(frameIndex, layer);
            string xpath = "";
            XmlNode node = null;
            string attr = "";

            switch (category)
            {
                // Document-level values are read from the root DOMDocument element. Missing
                // height, width, frame rate and background color fall back to 400, 550, 24 and
                // #FFFFFF.
                case "HEAD":
                    xpath = "f:DOMDocument";
                    node = XmlQuery2.fee(documentPath, xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                    switch (prop)
                    {
                        case "HIGT": result = XmlQuery2.feo(node, "height"); if (!XmlQuery2.fez(result)) break; result = "400"; break;
                        case "WITH": result = XmlQuery2.feo(node, "width"); if (!XmlQuery2.fez(result)) break; result = "550"; break;
                        case "RATE": result = XmlQuery2.feo(node, "frameRate"); if (!XmlQuery2.fez(result)) break; result = "24"; break;
                        case "LYCT": int layerCount = layers.Length; result = layerCount.ToString(); break;
                        // Lists the library as a single string: "-M_" plus the name of each bitmap
                        // item, then "-S_" plus the href of each symbol include. For example,
                        // "-M_a.png-S_b.xml".
                        case "LIBR":
                            StringBuilder library = new StringBuilder();
                            xpath = "f:DOMDocument/f:media/f:DOMBitmapItem";
                            foreach (XmlNode bitmapItem in XmlQuery2.fed(documentPath, xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0"))
                            { library.Append("-M_" + XmlQuery2.feo(bitmapItem, "name")); }
                            xpath = "f:DOMDocument/f:symbols/f:Include";
                            foreach (XmlNode include in XmlQuery2.fed(documentPath, xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0"))
                            { library.Append("-S_" + XmlQuery2.feo(include, "href")); }
                            result = library.ToString();
                            break;
                        case "TXML": result = ReadXml(node, subPath); break;
                        case "CLOR": result = XmlQuery2.feo(node, "backgroundColor"); if (!XmlQuery2.fez(result)) break; result = "#FFFFFF"; break;
                        // Layer names in order, each followed by "-", so two layers A and B give
                        // "A-B-".
                        case "LAYS":
                            result = "";
                            foreach (LayerInfo layerItem in layers)
                            {
                                result = result + layerItem.GetName() + "-";
                            }
                            break;
                    }
                    break;
                // Values for the layer chosen from the code; the frame part of the code does not
                // matter here except for COCT.
                case "LAYR":
                    switch (prop)
                    {
                        case "TYPE": result = layer.GetLayerType(); break;
                        case "LYNO": result = layer.GetIndex().ToString(); break;
                        case "NAME": result = layer.GetName(); break;
                        case "LOCK": result = layer.GetLocked(); break;
                        case "PLNO": result = XmlQuery2.feo(layer.GetNode(), "parentLayerIndex"); break;
                        case "VISB": result = XmlQuery2.feo(layer.GetNode(), "visible"); if (!XmlQuery2.fez(result)) break; result = "true"; break;
                        // Frame count is the end of the last frame element, start plus duration. A
                        // last frame starting at 10 with duration 5 gives 15. A layer with no
                        // frames gives "0".
                        case "FRCT":
                            FrameInfo[] frames = ReadFrames(layer);
                            if (frames == null) return "0";
                            if (frames.Length < 1) return "0";
                            FrameInfo lastFrame = frames[frames.Length - 1];
                            int frameCount = lastFrame.GetStartFrame() + lastFrame.GetDuration();
                            result = frameCount.ToString();
                            break;
                        case "KCNT": int keyframeCount = XmlQuery2.feg(layer.GetNode(), "f:Keyframe", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0").Count; result = keyframeCount.ToString(); break;
                        // Compares this layer's frame count with that of a layer taken from
                        // characters 6 and 7 of the target, or layer "01" when the target is
                        // short. Returns "1", "-1" or "0". Both counts come from recursive FRCT
                        // queries, which only produce frame counts when the category is LAYR.
                        case "COCT":
                            string otherCode = target.Substring(0, 4) + "01";
                            if (target.Length > 6) { otherCode = target.Substring(0, 4) + target.Substring(6, 2); }
                            int ownCount = StringHelper.fcl(QueryProperty(target, "FRCT"));
                            int otherCount = StringHelper.fcl(QueryProperty(otherCode, "FRCT"));
                            if (ownCount > otherCount)
                            {
                                result = "1"; break;
                            }

                            if (ownCount < otherCount)
                            {
                                result = "-1"; break;
                            }
                            result = "0";
                            break;
                        // Reaching this point means the layer lookups above succeeded, so "EXIST"
                        // tells the caller that the layer exists.
                        case "EXIS": result = "EXIST"; break;
                        case "ANIM": result = layer.GetAnimationType(); break;
                        case "TXML": result = ReadXml(layer.GetNode(), subPath); break;
                        case "CLOR": result = layer.GetColor(); break;
                    }
                    break;
                // Frame properties need the frame covering the decoded frame number in the chosen
                // layer; without one the answer is "NoFrame".
                case "FRAM":
                    if (frame == null) return "NoFrame";
                    switch (prop)
                    {
                        // Joins a fixed label with the frame's element position and start frame,
                        // separated by a comma.
                        case "INFO": result = "帧名称" + frame.GetPosition() + "," + frame.GetStartFrame(); break;
                        case "TYPE": result = layer.GetLayerType(); break;
                        case "SDNA": result = XmlQuery2.feo(frame.GetNode(), "soundName"); break;
                        case "SDEF": result = XmlQuery2.feo(frame.GetNode(), "soundEffect"); break;
                        case "SDSY": result = XmlQuery2.feo(frame.GetNode(), "soundSync"); break;
                        case "SDLM": result = XmlQuery2.feo(frame.GetNode(), "soundLoopMode"); break;
                        case "SDLP": result = XmlQuery2.feo(frame.GetNode(), "soundLoop"); if (!XmlQuery2.fez(result)) break; result = "false"; break;
                        case "ARNO": int arrangeNo = frame.GetPosition(); result = arrangeNo.ToString(); break;
                        case "SCPT": result = XmlQuery2.feo(frame.GetNode(), "actionScript"); break;
                        case "ANTP": result = XmlQuery2.feo(frame.GetNode(), "tweenType"); break;
                        // Returns the frame's acceleration negated. With an acceleration of 30 the
                        // result is "-30".
                        case "TWEA":
                            result = XmlQuery2.feo(frame.GetNode(), "acceleration");
                            int acceleration = 0 - StringHelper.fcl(result);
                            result = acceleration.ToString();
                            break;
                        case "STBL": result = XmlQuery2.feo(frame.GetNode(), "shapeTweenBlend"); break;
                        case "ROTA": result = XmlQuery2.feo(frame.GetNode(), "motionTweenRotate"); break;
                        case "ROTM": result = XmlQuery2.feo(frame.GetNode(), "motionTweenRotateTimes"); if (!XmlQuery2.fez(result)) break; result = "0"; break;
                        case "MTSC": result = XmlQuery2.feo(frame.GetNode(), "motionTweenScale"); break;
                        case "TOTP": result = XmlQuery2.feo(frame.GetNode(), "motionTweenOrientToPath"); break;
                        case "SYNC": result = XmlQuery2.feo(frame.GetNode(), "motionTweenSync"); break;
                        case "MTSN": result = XmlQuery2.feo(frame.GetNode(), "motionTweenSnap"); break;
                        case "ANST": result = frame.GetStartFrame().ToString(); break;
                        case "ANDU": result = frame.GetDuration().ToString(); break;
                        case "TSTR": xpath = "f:motionObjectXML/f:AnimationCore/f:TimeMap/@strength"; result = XmlQuery2.fep(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0"); break;
                        // ELST lists the frame's element tag names and ELEM passes each element
                        // through XmlQuery2.fel; both start with "elementcount:" and the child
                        // count, then add "-" and one entry per child.
                        case "ELST":
                            xpath = "f:elements";
                            node = XmlQuery2.feh(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            result = "elementcount:" + node.ChildNodes.Count;
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                result = result + "-" + child.Name;
                            }
                            break;
                        case "ELEM":
                            xpath = "f:elements";
                            node = XmlQuery2.feh(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            result = "elementcount:" + node.ChildNodes.Count;
                            foreach (XmlNode element in node.ChildNodes)
                            {
                                result = result + "-" + XmlQuery2.fel(element);
                            }
                            break;
                        // Reads the frame's script text and passes it through StringHelper.fbf and
                        // then StringHelper.fbd before returning it.
                        case "CODE":
                            xpath = "f:Actionscript/f:script";
                            result = XmlQuery2.fep(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            result = StringHelper.fbd(StringHelper.fbf(result));
                            break;
                        case "TXML": result = ReadXml(frame.GetNode(), subPath); break;
                        // Reports only whether acceleration is set: "False" for an empty value,
                        // "0" or "false" in any letter case, and "True" for anything else.
                        case "CUEA":
                            result = XmlQuery2.feo(frame.GetNode(), "acceleration");
                            if (XmlQuery2.fez(result) || result == "0" || result.ToLower() == "false") { result = "False"; break; }
                            result = "True";
                            break;
                    }
                    break;

                // Shape values come from the first DOMShape among the frame's elements. Its
                // bounding box is computed from the edge data before the property switch, because
                // LEFT, TOPP, WITH and HIGT need it.
                case "SHAP":
                    if (frame == null) return "NoFrame4";
                    xpath = "f:elements/f:DOMShape";
                    node = XmlQuery2.feh(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                    if (node == null) { return "NoShape"; }
                    double number = 0;
                    // The first edges attribute is split into tokens: double spaces are reduced,
                    // "S2" markers are removed, and spaces and "!" both become separators. The
                    // token at index 0 comes before the first separator, so coordinates are read
                    // from index 1 as X and the next token as Y.
                    string[] edges = XmlQuery2.fep(node, "f:edges/f:Edge/@edges", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0").Replace("  ", " ").Replace("S2", "").Replace(" ", "|").Replace("!", "|").Split('|');
                    int minX = 0;
                    int maxX = 0;
                    int minY = 0;
                    int maxY = 0;
                    int edgeIndex;

                    // Bounds are computed only from 15 or more tokens; shorter edge data leaves
                    // all bounds at 0. Steps of two read X at odd indices and Y at the index
                    // after, skipping the last Y when the token count ends on an X.
                    if (edges.Length >= 15)
                    {
                        minX = StringHelper.fcl(edges[1]); maxX = minX;
                        minY = StringHelper.fcl(edges[2]); maxY = minY;
                        for (edgeIndex = 1; edgeIndex < edges.Length; edgeIndex = edgeIndex + 2)
                        {
                            int coord = StringHelper.fcl(edges[edgeIndex]);
                            if (coord < minX) { minX = coord; }
                            if (coord > maxX) { maxX = coord; }
                            if ((edgeIndex + 1) < edges.Length)
                            {
                                coord = StringHelper.fcl(edges[edgeIndex + 1]);
                                if (coord < minY) { minY = coord; }
                                if (coord > maxY) { maxY = coord; }
                            }
                        }
                    }
                    switch (prop)
                    {
                        case "CLOR": result = XmlQuery2.fel(XmlQuery2.feh(node, "f:fills", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0")); break;
                        case "STRK": result = XmlQuery2.fel(XmlQuery2.feh(node, "f:strokes/f:StrokeStyle", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0")); break;
                        case "MATX": case "MATY": case "MATA": case "MATB": case "MATC": case "MATD":
                            // MATX and MATY keep the last two letters of the property, and MATA to
                            // MATD keep the last letter. Lower-cased, these name Matrix attributes
                            // tx, ty, a, b, c or d; a missing attribute gives "0".
                            if (prop == "MATX" || prop == "MATY") { attr = StringHelper.fat(prop, 2).ToLower(); } else { attr = StringHelper.fat(prop, 1).ToLower(); }
                            result = XmlQuery2.fep(node, "f:matrix/f:Matrix/@" + attr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            if (!XmlQuery2.fez(result)) break; result = "0"; break;
                        case "LEFT":
                            // Archive documents with enough edge tokens compute the left edge as
                            // the smallest X divided by 20 plus the matrix tx. For example, minX
                            // 200 and tx 15 give 25. Otherwise the shape's own left attribute is
                            // used, and "0" when that is empty.
                            if (edges.Length > 15 && isExtracted)
                            {
                                text = XmlQuery2.fep(node, "f:matrix/f:Matrix/@tx", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                                if (XmlQuery2.fez(text))
                                {
                                    number = 0;
                                }
                                else
                                {
                                    number = StringHelper.fck(text);
                                }
                                result = ((minX / 20.0) + number).ToString();
                            }
                            else
                            {
                                result = XmlQuery2.feo(node, "left");
                            }
                            if (!XmlQuery2.fez(result)) break; result = "0"; break;
                        case "TOPP":
                            // Same rule as LEFT on the Y axis, using the smallest Y and the matrix
                            // ty, or the top attribute otherwise.
                            if (edges.Length > 15 && isExtracted)
                            {
                                text = XmlQuery2.fep(node, "f:matrix/f:Matrix/@ty", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                                if (XmlQuery2.fez(text)) { number = 0; }
                                else { number = StringHelper.fck(text); }
                                result = ((minY / 20.0) + number).ToString();
                            }
                            else
                            {
                                result = XmlQuery2.feo(node, "top");
                            }
                            if (!XmlQuery2.fez(result)) break; result = "0"; break;
                        // Center values are the left or top edge plus half the width or height,
                        // each taken from a recursive query on the same target. LEFT 10 and width
                        // 40 give 30.
                        case "CLFT": number = StringHelper.fck(QueryProperty(target, "LEFT")) + (StringHelper.fck(QueryProperty(target, "WITH")) / 2.0); result = number.ToString(); break;
                        case "CTOP": number = StringHelper.fck(QueryProperty(target, "TOPP")) + (StringHelper.fck(QueryProperty(target, "HIGT")) / 2.0); result = number.ToString(); break;
                        case "WITH":
                            // Width is the X span of the edges divided by 20 and then scaled by
                            // matrix a, which defaults to 1.0. For example, X from 100 to 500
                            // gives 20, and a = 1.5 makes it 30. Otherwise the shape's width
                            // attribute is returned as it stands.
                            if (edges.Length > 15 && isExtracted)
                            {
                                result = XmlQuery2.fep(node, "f:matrix/f:Matrix/@a", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                                if (XmlQuery2.fez(result)) { result = "1.0"; }
                                number = StringHelper.fck(result);
                                double scaledWidth = ((maxX - minX) / 20.00) * number;
                                result = scaledWidth.ToString();
                            }
                            else
                            {
                                result = XmlQuery2.feo(node, "width");
                            }
                            break;
                        case "HIGT":
                            // Height follows the width rule on the Y span and matrix d.
                            if (edges.Length > 15 && isExtracted)
                            {
                                result = XmlQuery2.fep(node, "f:matrix/f:Matrix/@d", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                                if (XmlQuery2.fez(result)) { result = "1.0"; }
                                number = StringHelper.fck(result);
                                double scaledHeight = ((maxY - minY) / 20.00) * number;
                                result = scaledHeight.ToString();
                            }
                            else
                            {
                                result = XmlQuery2.feo(node, "height");
                            }
                            break;
                        case "TXML": result = ReadXml(node, subPath); break;
                    }
                    break;
                // Instance values come from a symbol or bitmap instance in the frame's elements,
                // chosen by the selector that follows "|" in the target.
                case "INST":
                    if (frame == null) return "NoFrame5";
                    // Selector "0", or one starting with R, takes the first symbol or bitmap
                    // instance. One starting with A matches libraryItemName against the text after
                    // "|" minus its first character. Any other selector is used as an XPath
                    // predicate, so "2" picks the second instance by XPath's one-based position.
                    if (selector == "0" || selector.Substring(0, 1) == "R")
                    { xpath = "f:elements/f:DOMSymbolInstance|f:elements/f:DOMBitmapInstance"; }
                    else if (selector.Substring(0, 1) == "A")
                    {
                        xpath = "f:elements/f:DOMSymbolInstance[@libraryItemName='" + StringHelper.fau(target.Trim(), "|").Substring(1) + "']|f:elements/f:DOMBitmapInstance[@libraryItemName='" + StringHelper.fau(target.Trim(), "|").Substring(1) + "']";
                    }
                    else
                    { xpath = "f:elements/f:DOMSymbolInstance[" + selector + "]|f:elements/f:DOMBitmapInstance[" + selector + "]"; }
                    number = 0;
                    node = XmlQuery2.feh(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                    string libName = XmlQuery2.feo(node, "libraryItemName");
                    string fallbackProp = "";
                    string axis = "";
                    if (node == null) { return "NoInstance5"; }

                    switch (prop)
                    {
                        case "INFO": result = libName; break;
                        case "TYPE": result = node.Name; break;
                        case "NAME": result = libName; break;
                        // Alpha as a percentage: alphaMultiplier × 100 when CodeValidator.ejw
                        // accepts it, so 0.5 gives 50. Otherwise colorAlphaPercent is used. If
                        // that is also rejected, the tween's first alpha keyframe is tried once
                        // through ALPS, with fallbackUsed stopping ALPS from coming back here.
                        case "ALPH":
                            result = XmlQuery2.fep(node, "f:color/f:Color/@alphaMultiplier", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            if (CodeValidator.ejw(result))
                            {
                                double percent = StringHelper.fck(result) * 100;
                                return percent.ToString();
                            }
                            result = XmlQuery2.fep(node, "f:color/f:Color/@colorAlphaPercent", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            if (CodeValidator.ejw(result) || fallbackUsed) break;
                            fallbackUsed = true;
                            result = QueryProperty(target, "ALPS"); break;
                        // Diagnostic string joining alphaMultiplier, colorMode and
                        // colorAlphaPercent with "-", each possibly empty.
                        case "OPCT": result = XmlQuery2.fep(node, "f:color/f:Color/@alphaMultiplier", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0") + "-" + XmlQuery2.fep(node, "f:color/f:Color/@colorMode", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0") + "-" + XmlQuery2.fep(node, "f:color/f:Color/@colorAlphaPercent", "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0"); break;
                        case "ALPR": result = XmlQuery2.feo(node, "colorRedPercent"); break;
                        case "ALPG": result = XmlQuery2.feo(node, "colorGreenPercent"); break;
                        case "ALPB": result = XmlQuery2.feo(node, "colorBluePercent"); break;
                        // Reads the anchor of the alpha keyframe at time value 0 in the motion
                        // XML. If CodeValidator.ejw rejects it and no fallback has run yet, it
                        // retries once through ALPH.
                        case "ALPS":
                            xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer/f:PropertyContainer[@id='Colors']/f:PropertyContainer[@id='Alpha_ColorXform']/f:Property[@id='Alpha_Amount']/f:Keyframe[@timevalue=0]";
                            result = ReadKeyframeAnchor(frame.GetNode(), xpath);
                            if (CodeValidator.ejw(result) || fallbackUsed) break;
                            fallbackUsed = true;
                            result = QueryProperty(target, "ALPH"); break;
                        // Reads the anchor of the first alpha keyframe after time 0, which is the
                        // tween's later alpha; "100" when CodeValidator.ejw rejects the result.
                        case "ALPE":
                            xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer/f:PropertyContainer[@id='Colors']/f:PropertyContainer[@id='Alpha_ColorXform']/f:Property[@id='Alpha_Amount']/f:Keyframe[@timevalue>0]";
                            result = ReadKeyframeAnchor(frame.GetNode(), xpath);
                            if (CodeValidator.ejw(result)) break; result = "100"; break;
                        // Needs an "R" selector. Its number picks a window of ±3000 time units
                        // around number × 1000, so "R12" searches keyframes from 9000 to 15000.
                        // Other selectors leave the result at "NONE".
                        case "ALPZ":
                            if (selector.Substring(0, 1) != "R") break;
                            int alphaRound = StringHelper.fcl(selector.Substring(1));
                            int alphaFrom = (alphaRound - 3) * 1000;
                            int alphaTo = (alphaRound + 3) * 1000;
                            xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer/f:PropertyContainer[@id='Colors']/f:PropertyContainer[@id='Alpha_ColorXform']/f:Property[@id='Alpha_Amount']/f:Keyframe[@timevalue>='" + alphaFrom + "' and @timevalue<='" + alphaTo + "']";
                            result = ReadKeyframeAnchor(frame.GetNode(), xpath);
                            break;
                        case "CLAR": result = XmlQuery2.feo(node, "colorRedAmount"); break;
                        case "CLAG": result = XmlQuery2.feo(node, "colorGreenAmount"); break;
                        case "CLAB": result = XmlQuery2.feo(node, "colorBlueAmount"); break;
                        case "CLAA": result = XmlQuery2.feo(node, "colorAlphaAmount"); break;
                        case "BLMD": result = XmlQuery2.feo(node, "blendMode"); break;
                        case "CBMP": result = XmlQuery2.feo(node, "cacheAsBitmap"); break;
                        case "FRAM": result = XmlQuery2.feo(node, "firstFrame"); break;
                        case "BTTR": result = XmlQuery2.feo(node, "buttonTracking"); break;
                        case "LOOP": result = XmlQuery2.feo(node, "theElem.loop"); break;
                        case "MATX": case "MATY": case "MATA": case "MATB": case "MATC": case "MATD":
                            if (prop == "MATX" || prop == "MATY") { attr = StringHelper.fat(prop, 2).ToLower(); } else { attr = StringHelper.fat(prop, 1).ToLower(); }
                            result = XmlQuery2.fep(node, "f:matrix/f:Matrix/@" + attr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            if (!XmlQuery2.fez(result)) break; result = "0"; break;
                        // Archive documents store the instance position in matrix tx and ty;
                        // documents from the Flash script route use Matrix attributes l and t
                        // instead. Missing values give "0".
                        case "LEFT": case "TOPP":
                            if (isExtracted)
                            {
                                if (prop == "LEFT")
                                {
                                    attr = "tx";
                                }
                                else
                                {
                                    attr = "ty";
                                }
                            }
                            else
                            {
                                if (prop == "LEFT")
                                {
                                    attr = "l";
                                }
                                else
                                {
                                    attr = "t";
                                }
                            }
                            result = XmlQuery2.fep(node, "f:matrix/f:Matrix/@" + attr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            if (!XmlQuery2.fez(result)) break; result = "0"; break;
                        case "CLFT": case "CTOP":
                            string edgeProp;
                            string extentProp;
                            if (prop == "CLFT") { edgeProp = "LEFT"; extentProp = "WITH"; } else { edgeProp = "TOPP"; extentProp = "HIGT"; }
                            number = StringHelper.fck(QueryProperty(target, edgeProp)) + (StringHelper.fck(QueryProperty(target, extentProp)) / 2.0);
                            result = number.ToString(); break;
                        // Archive route: the size is frameRight or frameBottom of a bitmap item
                        // whose name contains the library name or the layer name, times quality /
                        // 1000, times matrix a or d. Quality below 1 counts as 50. For example,
                        // frameRight 2000, quality 50 and a = 1 give 100. The script route reads
                        // Matrix w or h.
                        case "WITH": case "HIGT":
                            if (isExtracted)
                            {
                                string sizeAttr;
                                string scaleAttr;
                                if (prop == "WITH") { sizeAttr = "frameRight"; scaleAttr = "a"; }
                                else { sizeAttr = "frameBottom"; scaleAttr = "d"; }
                                result = XmlQuery2.fep(node, "f:matrix/f:Matrix/@" + scaleAttr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                                if (XmlQuery2.fez(result)) { result = "1.0"; }
                                xpath = "f:DOMDocument/f:media/f:DOMBitmapItem[contains(@name,'" + libName + "') or contains(@name,'" + layer.GetName() + "')]";
                                XmlNode bitmap = XmlQuery2.fee(documentPath, xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                                int quality = StringHelper.fcl(XmlQuery2.feo(bitmap, "quality"));
                                if (quality < 1) { quality = 50; }
                                double size = StringHelper.fck(XmlQuery2.feo(bitmap, sizeAttr));
                                size = size * quality / 1000.0 * StringHelper.fck(result);
                                result = StringHelper.fcn(size);
                                break;
                            }
                            if (prop == "WITH") { attr = "w"; } else { attr = "h"; }
                            result = XmlQuery2.fep(node, "f:matrix/f:Matrix/@" + attr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            break;
                        // Matrix scale factor a or d, defaulting to "1.0" when absent.
                        case "OWTH": case "OHGT":
                            if (prop == "OWTH") { attr = "a"; } else { attr = "d"; }
                            result = XmlQuery2.fep(node, "f:matrix/f:Matrix/@" + attr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            if (!XmlQuery2.fez(result)) break; result = "1.0"; break;
                        // Ratio of this instance's scale to the scale in another frame. The
                        // comparison code keeps the first five characters of this code, puts in
                        // what StringHelper.fcd makes from the selector after its first character,
                        // and appends the code from index 8. A zero baseline counts as 1 to avoid
                        // dividing by zero.
                        case "RWTH": case "RHGT":
                            if (prop == "RWTH") { attr = "OWTH"; } else { attr = "OHGT"; }
                            result = QueryProperty(code, attr);
                            text = StringHelper.fcd(selector.Substring(1), 3);
                            text = code.Substring(0, 5) + text + code.Substring(8);
                            text = QueryProperty(text, attr);
                            double baseSize = StringHelper.fck(text);
                            if (baseSize == 0) { baseSize = 1; }
                            double sizeRatio = StringHelper.fck(result) / baseSize;
                            result = sizeRatio.ToString(); break;
                        // Start position: matrix tx or ty plus the anchor of the motion X or Y
                        // keyframe at time 0. Without such a keyframe the query falls back once to
                        // LEFT or TOPP; after a fallback has been used it returns "NoKeyframe".
                        case "SLFT": case "STOP":
                            if (prop == "SLFT")
                            {
                                attr = "x";
                                fallbackProp = "LEFT";
                                axis = "X";
                            }
                            else
                            {
                                attr = "y";
                                fallbackProp = "TOPP";
                                axis = "Y";
                            }
                            xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer[@id='headContainer']/f:PropertyContainer[@id='Basic_Motion']/f:Property[@id='Motion_" + axis + "']/f:Keyframe[@timevalue=0]";
                            text = ReadKeyframeAnchor(frame.GetNode(), xpath);
                            if (CodeValidator.ejw(text))
                            {
                                number = StringHelper.fck(XmlQuery2.fep(node, "f:matrix/f:Matrix/@t" + attr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0")) + StringHelper.fck(text);
                                result = number.ToString(); break;

                            }
                            if (fallbackUsed == false)
                            {
                                fallbackUsed = true;
                                result = QueryProperty(target, fallbackProp); break;
                            }
                            result = "NoKeyframe"; break;
                        // End position: matrix tx or ty plus the anchor of the first motion
                        // keyframe after time 0, or "NoKeyframe" when there is none. This case has
                        // no fallback.
                        case "ELFT": case "ETOP":
                            if (prop == "ELFT")
                            {
                                attr = "x";
                                axis = "X";
                            }
                            else
                            {
                                attr = "y";
                                axis = "Y";
                            }
                            xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer[@id='headContainer']/f:PropertyContainer[@id='Basic_Motion']/f:Property[@id='Motion_" + axis + "']/f:Keyframe[@timevalue>0]";
                            text = ReadKeyframeAnchor(frame.GetNode(), xpath);
                            if (CodeValidator.ejw(text))
                            {
                                number = StringHelper.fck(XmlQuery2.fep(node, "f:matrix/f:Matrix/@t" + attr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0")) + StringHelper.fck(text);
                                result = number.ToString(); break;
                            }
                            result = "NoKeyframe"; break;
                        // Position inside an "R" selector window (same ±3000 rule as ALPZ): matrix
                        // translation plus the keyframe anchor divided by the xformPt offset
                        // percentage from the motion settings, using 1 when that is not positive.
                        // When CodeValidator.ejw rejects the outcome, LEFT or TOPP is returned
                        // instead, with no fallbackUsed guard.
                        case "ZLFT": case "ZTOP":
                            if (prop == "ZLFT")
                            {
                                attr = "x";
                                fallbackProp = "LEFT";
                                axis = "X";
                            }
                            else
                            {
                                attr = "y";
                                fallbackProp = "TOPP";
                                axis = "Y";
                            }
                            // A selector not starting with R exits here with the default "NONE",
                            // before any keyframe is searched.
                            if (selector.Substring(0, 1) != "R") break;
                            int zoomRound = StringHelper.fcl(selector.Substring(1));
                            int zoomFrom = (zoomRound - 3) * 1000;
                            int zoomTo = (zoomRound + 3) * 1000;
                            xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer[@id='headContainer']/f:PropertyContainer[@id='Basic_Motion']/f:Property[@id='Motion_" + axis + "']/f:Keyframe[@timevalue>='" + zoomFrom + "' and @timevalue<='" + zoomTo + "']";
                            text = ReadKeyframeAnchor(frame.GetNode(), xpath);
                            result = "NoNO";
                            if (CodeValidator.ejw(text))
                            {
                                xpath = "f:motionObjectXML/f:AnimationCore/f:metadata/f:Settings";
                                double offsetPct = StringHelper.fck(XmlQuery2.feo(XmlQuery2.feh(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0"), "xformPt" + axis + "OffsetPct"));
                                if (offsetPct <= 0) { offsetPct = 1; }
                                number = StringHelper.fck(XmlQuery2.fep(node, "f:matrix/f:Matrix/@t" + attr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0")) + (StringHelper.fck(text) / offsetPct);
                                result = number.ToString();
                            }
                            if (CodeValidator.ejw(result)) break;

                            result = QueryProperty(target, fallbackProp);
                            break;
                        // Scale change as the later Scale_X or Scale_Y keyframe anchor divided by
                        // the one at time 0, with a start of 0 or less counted as 1. An "R"
                        // selector limits the later keyframe to its time window. A start of 100
                        // and an end of 150 give 1.5.
                        case "ZRWH": case "ZRHT":
                            if (prop == "ZRWH") { axis = "X"; } else { axis = "Y"; }
                            if (selector.Substring(0, 1) == "R")
                            {
                                int scaleRound = StringHelper.fcl(selector.Substring(1));
                                int scaleFrom = (scaleRound - 3) * 1000;
                                int scaleTo = (scaleRound + 3) * 1000;
                                xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer[@id='headContainer']/f:PropertyContainer[@id='Transformation']/f:Property[@id='Scale_" + axis + "']/f:Keyframe[@timevalue>='" + scaleFrom + "' and @timevalue<='" + scaleTo + "']";
                            }
                            else
                            {
                                xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer[@id='headContainer']/f:PropertyContainer[@id='Transformation']/f:Property[@id='Scale_" + axis + "']/f:Keyframe[@timevalue>0]";
                            }
                            double endScale = StringHelper.fck(ReadKeyframeAnchor(frame.GetNode(), xpath));
                            xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer[@id='headContainer']/f:PropertyContainer[@id='Transformation']/f:Property[@id='Scale_" + axis + "']/f:Keyframe[@timevalue=0]";
                            number = StringHelper.fck(ReadKeyframeAnchor(frame.GetNode(), xpath));
                            if (number <= 0) { number = 1; }
                            number = endScale / number;
                            result = number.ToString();
                            break;
                        // Anchor of the first Z-rotation keyframe after time 0; RANZ below reads
                        // the keyframe inside an "R" selector window instead.
                        case "RANL":
                            xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer[@id='headContainer']/f:PropertyContainer[@id='Basic_Motion']/f:Property[@id='Rotation_Z']/f:Keyframe[@timevalue>0]";
                            result = ReadKeyframeAnchor(frame.GetNode(), xpath);
                            break;
                        case "RANZ":
                            if (selector.Substring(0, 1) != "R") break;
                            int rotationRound = StringHelper.fcl(selector.Substring(1));
                            int rotationFrom = (rotationRound - 3) * 1000;
                            int rotationTo = (rotationRound + 3) * 1000;
                            xpath = "f:motionObjectXML/f:AnimationCore/f:PropertyContainer[@id='headContainer']/f:PropertyContainer[@id='Basic_Motion']/f:Property[@id='Rotation_Z']/f:Keyframe[@timevalue>='" + rotationFrom + "' and @timevalue<='" + rotationTo + "']";
                            result = ReadKeyframeAnchor(frame.GetNode(), xpath);
                            break;
                        case "CODE":
                            xpath = "f:Actionscript/f:script";
                            result = XmlQuery2.fep(node, xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            result = StringHelper.fbd(StringHelper.fbf(result));
                            break;
                        case "TXML": result = ReadXml(node, subPath); break;
                    }
                    break;
                // Text values use the first static text element, or the first TLF text element
                // when there is none. Font and paragraph attributes are always read from the first
                // static-text run, so for TLF text they find no run to read.
                case "TEXT":

                    if (frame == null) return "NoFrame";

                    xpath = "f:elements/f:DOMStaticText";
                    node = XmlQuery2.feh(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");

                    if (node == null)
                    {
                        xpath = "f:elements/f:DOMTLFText";
                        node = XmlQuery2.feh(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                    }
                    if (node == null) { return "NOText"; }


                    xpath = "f:elements/f:DOMStaticText/f:textRuns/f:DOMTextRun/f:textAttrs/f:DOMTextAttrs";
                    XmlNode textAttrs = XmlQuery2.feh(frame.GetNode(), xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                    switch (prop)
                    {
                        // Combines the characters content and the span content found in the
                        // element's inner XML.
                        case "TEXT": result = XmlQuery2.fes(node.InnerXml, "characters", true) + XmlQuery2.fes(node.InnerXml, "span", true); break;
                        case "HIGT": result = XmlQuery2.feo(node, "height"); break;
                        case "WITH": result = XmlQuery2.feo(node, "width"); break;
                        case "TYPE": result = XmlQuery2.feo(node, "textType"); break;
                        case "FONT": result = XmlQuery2.feo(textAttrs, "face"); break;
                        case "SIZE": result = XmlQuery2.feo(textAttrs, "size"); break;
                        case "CLOR": result = XmlQuery2.feo(textAttrs, "fillColor"); if (!XmlQuery2.fez(result)) break; result = "#000000"; break;
                        case "BOLD": result = XmlQuery2.feo(textAttrs, "bold"); break;
                        case "ITAL": result = XmlQuery2.feo(textAttrs, "italic"); break;
                        case "ALIG": result = XmlQuery2.feo(textAttrs, "alignment"); break;
                        case "PFFI": result = XmlQuery2.feo(textAttrs, "indent"); break;
                        case "LEAD": result = XmlQuery2.feo(textAttrs, "lineSpacing"); break;
                        case "PFLI": result = XmlQuery2.feo(textAttrs, "leftMargin"); break;
                        case "PFRI": result = XmlQuery2.feo(textAttrs, "rightMargin"); break;
                        case "HOVE": result = XmlQuery2.feo(node, "orientation"); break;
                        case "ROTA": result = XmlQuery2.feo(textAttrs, "rotation"); if (!XmlQuery2.fez(result)) break; result = "false"; break;
                        case "FTFJ": result = XmlQuery2.feo(textAttrs, "letterSpacing"); break;
                        case "MATX": case "MATY": case "MATA": case "MATB": case "MATC": case "MATD":
                            if (prop == "MATX" || prop == "MATY") { attr = StringHelper.fat(prop, 2).ToLower(); } else { attr = StringHelper.fat(prop, 1).ToLower(); }
                            result = XmlQuery2.fep(node, "f:matrix/f:Matrix/@" + attr, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                            if (!XmlQuery2.fez(result)) break; result = "0"; break;
                        // Archive documents read the position from matrix tx and ty; script-route
                        // documents read the element's left and top attributes.
                        case "LEFT": case "TOPP":
                            if (isExtracted)
                            {
                                if (prop == "LEFT")
                                {
                                    attr = "tx";
                                }
                                else
                                {
                                    attr = "ty";
                                }
                                xpath = "f:matrix/f:Matrix/@" + attr;
                                result = XmlQuery2.fep(node, xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0"); break;
                            }

                            if (prop == "LEFT") { attr = "left"; } else { attr = "top"; }
                            result = XmlQuery2.feo(node, attr); break;
                        case "TXML": result = ReadXml(node, subPath); break;
                    }
                    break;
                // Document header values chosen by two-digit property codes; this is the only
                // category allowed to have properties shorter than four characters.
                case "SYMB":
                    xpath = "f:DOMDocument";
                    node = XmlQuery2.fee(documentPath, xpath, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0");
                    switch (prop)
                    {
                        case "01": result = XmlQuery2.feo(node, "height"); break;
                        case "02": result = XmlQuery2.feo(node, "width"); break;
                        case "03": result = XmlQuery2.feo(node, "backgroundColor"); if (!XmlQuery2.fez(result)) break; result = "#FFFFFF"; break;
                        case "04": result = XmlQuery2.feo(node, "frameRate"); break;
                    }
                    break;
                // Reads a file under the work folder's LIBRARY folder, named by the target from
                // character 4 on. TEXT returns the whole file as GB2312 text; any other property
                // is used, trimmed but with its case kept, as an XPath query into that file.
                case "LIBR":
                    if (code.Length < 5) return "NoFile";
                    string libraryFile = workDir + "LIBRARY/" + target.Substring(4);
                    if (prop == "TEXT")
                    {
                        result = FileHelper.ReadAllText(libraryFile, "GB2312", ""); break;
                    }
                    result = XmlQuery2.fel(XmlQuery2.fee(libraryFile, property.Trim(), "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0"));
                    break;
                // Builds a path from workDir, passed through StringHelper.faw with '/' twice, plus
                // "/" and the target from character 4 on, and hands it to
                // RecordItem.ResolveFileQuery with the property.
                case "FILE":
                    if (code.Length < 5) return "NoFile";
                    string projectFile = StringHelper.faw(workDir, '/');
                    projectFile = StringHelper.faw(projectFile, '/');
                    projectFile = projectFile + "/" + target.Substring(4);
                    result = new RecordItem().ResolveFileQuery(projectFile, prop);
                    break;
                // Hands the whole target and property to PathResolver without using the decoded
                // layer or frame.
                case "PATH":
                    result = new PathResolver().RunQuery(target, prop);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns what StringHelper.fau takes, with ",", from the anchor attribute of the first
        /// node that the path matches under the given node. The keyframe queries above judge the
        /// result with CodeValidator.ejw.
        /// </summary>
        private string ReadKeyframeAnchor(XmlNode node, string path)
        {
            string anchor = StringHelper.fau(XmlQuery2.feo(XmlQuery2.feh(node, path, "f", "http://ns.adobe.com/xfl/2008/", "0", "0", "0", "0", "0", "0"), "anchor"), ",");
            return anchor;

        }



        /// <summary>
        /// Hands a node and a path to PathResolver.ReadXmlValue with the XFL namespace bound to
        /// prefix f; the TXML cases use it with the part of the target that follows "|".
        /// </summary>
        private string ReadXml(XmlNode node, string path)
        { return PathResolver.ReadXmlValue(node, path, "f", "http://ns.adobe.com/xfl/2008/"); }


        /// <summary>
        /// Returns a tab-separated table with a header row and one row per layer (index, name,
        /// type, color, locked), with each row ending in CRLF. Returns "" when Open fails. The work
        /// folder is kept afterwards.
        /// </summary>
        public string ExportLayerTable(string sourcePath, string flashPath = "")
        {
            StringBuilder table = new StringBuilder();
            if (!Open(sourcePath, flashPath)) return "";
            string separator = "\t";
            table.Append("No"); table.Append(separator);
            table.Append("Name"); table.Append(separator);
            table.Append("Type"); table.Append(separator);
            table.Append("Color"); table.Append(separator);
            table.Append("Locked");
            table.Append("\r\n");
            foreach (LayerInfo item in layers)
            {
                table.Append(item.GetIndex());
                table.Append(separator);
                table.Append(item.GetName());
                table.Append(separator);
                table.Append(item.GetLayerType());
                table.Append(separator);
                table.Append(item.GetColor());
                table.Append(separator);
                table.Append(item.GetLocked());
                table.Append("\r\n");
            }
            Cleanup(1);
            return table.ToString();
        }


        /// <summary>
        /// Opens the source, answers one query and keeps the work folder. Open's result is not
        /// checked, so a failed open shows up as a sentinel such as "NoLayers". fallbackUsed is not
        /// reset here.
        /// </summary>
        public string QueryPropertyFromFile(string sourcePath, string target, string property, string flashPath = "")
        {
            bool opened = Open(sourcePath, flashPath);
            string value = QueryProperty(target, property);
            Cleanup(1);
            return value;
        }


        /// <summary>
        /// Opens the source once and answers every item in order, clearing fallbackUsed before each
        /// one so each query gets its own single fallback. The work folder is deleted at the end.
        /// </summary>
        private List<string> RunQueries(List<RecordItem> items, string sourcePath, string flashPath = "")
        {
            bool opened = Open(sourcePath, flashPath);
            List<string> results = new List<string>();
            string value;
            foreach (RecordItem item in items)
            {
                fallbackUsed = false;
                // Each item's Source is the target code and its Target is the property name.
                value = QueryProperty(item.Source, item.Target);
                results.Add(value);
            }
            Cleanup(0);
            return results;
        }

        /// <summary>
        /// Splits the query text with RecordItem.ParseList using the separator, ◎ by default, and
        /// returns one answer per parsed item in the same order.
        /// </summary>
        public List<string> ExportQueries(string sourcePath, string queries, char separator = '◎', string flashPath = "")
        { List<RecordItem> items = RecordItem.ParseList(queries, separator); return RunQueries(items, sourcePath, flashPath); }
    }
}
