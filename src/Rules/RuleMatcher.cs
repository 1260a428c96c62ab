/*
 * Evaluates one editor rule: an operator code `op` picks how a `target` text is compared with a
 * `condition` text, and the result is a bool. Both texts are normalized once at the top into
 * shared locals: lowered strings, `fbd` forms, numbers, and `firstPart`/`secondPart` split on "::"
 * or "##". Each case reads those locals. Composite operators call `MatchRule` again with a simpler
 * operator, for example N1→N=, EU/FU→E<n> then U>, CE/CF→CC/CD and CG/CH→CE/CF. Colour operators
 * compare six-character codes channel by channel through `IsColorClose`.
 */
using System;
using System.Collections.Generic;

using cc;
using ca;
using FileIO;
using dn;


namespace Rules
{
    /// <summary>
    /// Stateless rule evaluator; every member is static and works only on its arguments.
    /// </summary>
    public class RuleMatcher
    {
        //エディタでの条件判定
        public static bool MatchRule(string op, string target, string condition)
        {
            // Starts false, so any case that sets nothing returns false. Operators not listed in
            // the switch fall to the default equality test.
            bool res = false;

            // `target` and `condition` are reassigned here. The raw-looking comparisons in the
            // default, "==" and IN cases, and every recursive call, therefore see these `fbf`
            // results.
            target = StringHelper.fbf(target);
            condition = StringHelper.fbf(condition);

            string toComString;
            if (string.IsNullOrEmpty(target))
            {
                // Substituting a non-empty placeholder matters because an empty `toComString`
                // would be found at index 0 of any `otherSide`, making "<-" and "<L" match
                // everything.
                toComString = "☆☆☆☆";
            }
            else
            {
                toComString = StringHelper.fbg(target).Trim();//前後のスペースとか
            }

            //画像がなければ
            if (toComString.IndexOf("Gallaro_Nofile_") == 0)
            {
                // The prefix test runs before lowercasing, so it is case-sensitive. A target
                // carrying this prefix fails every operator, including "!=" and "U>".
                return res;
            }

            // Covers a target that becomes empty only after `fbg` and `Trim`; the placeholder is
            // used for the same reason as above.
            if (toComString == "")//漢字の記号です。
            {
                toComString = "☆☆☆☆";
            }

            string otherSide = StringHelper.fbg(condition).Trim();

            toComString = toComString.ToLower();

            // Every numeric operator (N=, D=, M=, <>, >=, >>, <=, <<) returns false at once when
            // this is false.
            bool isNumeric = CodeValidator.ejw(toComString);

            otherSide = otherSide.ToLower();

            // The `fbd` forms are built from the unlowered `target`/`condition`. The G and IG/IF
            // comparisons on them are therefore case-sensitive unless they lower them explicitly.
            string toComLogicString = StringHelper.fbd(target);
            string otherSideLogicString = StringHelper.fbd(condition);
            int jjnumber;
            double leftNumber = StringHelper.fck(toComString);

            // With no separator, both bounds and both parts equal the whole condition. "<>" then
            // becomes exact numeric equality, and "=2" compares against the same text twice.
            double lowerNumber = StringHelper.fck(otherSide);
            double upperNumber = lowerNumber;
            string firstPart = otherSide;
            string secondPart = otherSide;
            // `IndexOf` > 0 ignores a separator at position 0, so "::5" is not split. "::" is
            // checked first, so a condition containing both uses "::".
            if (otherSide.IndexOf("::") > 0)
            {
                firstPart = StringHelper.fas(otherSide, "::");
                secondPart = StringHelper.fau(otherSide, "::");
                lowerNumber = StringHelper.fck(firstPart);
                upperNumber = StringHelper.fck(secondPart);
            }
            else if (otherSide.IndexOf("##") > 0)
            {
                firstPart = StringHelper.fas(otherSide, "##");
                secondPart = StringHelper.fau(otherSide, "##");

                // "##" means centre ± width. If `fck` reads "50##5" as 50 and 5, the bounds become
                // 45 and 55.
                lowerNumber = StringHelper.fck(firstPart) - StringHelper.fck(secondPart);
                upperNumber = StringHelper.fck(firstPart) + StringHelper.fck(secondPart);
            }
            switch (op)
            {
                default:
                    #region 等しいか
                    // Compares the `fbf` texts after only `Trim`, so this test is case-sensitive
                    // and skips the `fbg` step.
                    if (target.Trim() == condition.Trim())
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "->":
                    #region A  なら　B A is B//包含(左)
                    // True when the condition text occurs anywhere in the target, both lowercased.
                    if (toComString.IndexOf(otherSide) >= 0)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "!>":
                    #region A　でない B //上の正反対
                    // Exact negation of "->".
                    if (toComString.IndexOf(otherSide) >= 0)
                    {
                    }
                    else
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "L>":
                    #region A  なら　B ~で始る Aの左=B//左側(前方)包含
                    // Index 0 means the target starts with the condition.
                    if (toComString.IndexOf(otherSide) == 0)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "R>":
                    #region A  なら　B ~で終る //右側(後方)包含
                    // Ends-with test. For "photo.jpg" and "jpg", `jjnumber` is 9-3=6 and the last
                    // occurrence is at 6, so it matches. A condition longer than the target gives
                    // a negative `jjnumber` and false.
                    jjnumber = toComString.Length - otherSide.Length;
                    if (jjnumber >= 0)
                    {
                        if (toComString.LastIndexOf(otherSide) - jjnumber != 0)
                        {
                        }
                        else
                        {
                            res = true;
                        }
                    }
                    #endregion
                    break;
                case "<-":
                    #region A  が　B  AとB 反対 //含まれる
                    // Reverse of "->": true when the target occurs inside the condition.
                    if (otherSide.IndexOf(toComString) < 0)
                    {
                    }
                    else
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "<!":
                    #region A　が　B  でない　//上の正反対
                    // Exact negation of "<-".
                    if (otherSide.IndexOf(toComString) >= 0)
                    {
                    }
                    else
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "<L":
                    #region A  が　B ~で始る //左側(前方)含まれる
                    // True when the condition starts with the target.
                    if (otherSide.IndexOf(toComString) != 0)
                    {
                    }
                    else
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "<R":
                    #region A  が　B ~で終る  //右側(後方)含まれる
                    // Mirror of "R>": true when the condition ends with the target. For condition
                    // "report.pdf" and target "pdf", 10-3=7 equals the last index.
                    jjnumber = otherSide.Length - toComString.Length;
                    if (jjnumber >= 0)
                    {
                        if (otherSide.LastIndexOf(toComString) - jjnumber != 0)
                        {
                        }
                        else
                        {
                            res = true;
                        }
                    }
                    #endregion
                    break;
                case "!=":
                    #region 等しくない
                    // Unlike "==", this compares the `fbg`-processed, trimmed and lowercased
                    // strings, so "==" and "!=" are not exact opposites.
                    if (toComString != otherSide)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "==":
                    #region 等しいか
                    if (target.Trim() == condition.Trim())
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "#=":
                case "~=":
                    #region ~と#は答は左右入れ替え
                    // Both yen sign forms are mapped to the full-width one before comparing, so
                    // texts that differ only in which yen character they use compare equal.
                    toComString = toComString.Replace("¥", "￥");
                    otherSide = otherSide.Replace("¥", "￥");
                    // First a case-insensitive compare, then the same on the `fbd` forms as a
                    // fallback.
                    if (string.Compare(toComString, otherSide, true) == 0)
                    {
                        res = true;
                    }
                    else if (string.Compare(StringHelper.fbd(toComString), StringHelper.fbd(otherSide), true) == 0)
                    {//記号不問
                        res = true;
                    }
                    #endregion
                    break;
                case "=2":
                    #region 2つの式を一つの式みたいに判定
                    // Matches if the target equals either side of a "::" or "##" condition,
                    // directly or through `fbd`. The parts come from the lowered `otherSide`.
                    if (string.Compare(toComString, firstPart, true) == 0)
                    {
                        res = true;
                    }
                    if (string.Compare(toComString, secondPart, true) == 0)
                    {
                        res = true;
                    }
                    if (string.Compare(StringHelper.fbd(toComString), StringHelper.fbd(firstPart), true) == 0)
                    {
                        res = true;
                    }
                    if (string.Compare(StringHelper.fbd(toComString), StringHelper.fbd(secondPart), true) == 0)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "N=":
                case "D=":
                case "M=":
                    #region 数値かものを等しいか
                    // N=, D= and M= share this code; only M= adds the looser 5% test below.
                    if (isNumeric == false)
                    {
                        return false;
                    }
                    if (leftNumber == lowerNumber)
                    {
                        return true;
                    }
                    if (isNumeric == false)
                    {
                        return false;
                    }
                    // Tolerance is relative to the condition value. A zero value uses 100 as the
                    // base, so the 1% rule then allows a difference below 1.
                    double baseValue = Math.Abs(lowerNumber);
                    if (baseValue == 0)
                    {
                        baseValue = 100;
                    }
                    double diff = Math.Abs(leftNumber - lowerNumber);
                    // Both limits must hold. For 1000 vs 1008, diff 8 < 10 and 8/1008 ≈ 0.008 <
                    // 0.01, so it matches. For 2000 vs 2015, diff 15 fails the absolute limit.
                    if (diff < 10 && diff * 1 / baseValue < 0.01)
                    {
                        return true;
                    }
                    // Reached only when the tighter test failed. For 104 vs 100, 4/100 = 0.04
                    // passes here but not above.
                    if (op == "M=" && diff * 1 / baseValue < 0.05)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "N1":
                case "D1":
                case "M1":
                    #region 数値を等しいか、左右迭代
                    // Splits the raw condition on '~' into candidates. The first letter of the
                    // operator plus "=" gives the single-value test, so "M1" tries "M=" against
                    // each candidate. The loop stops at the first hit.
                    List<string> candidates = StringHelper.fbm(condition, 0, '~');
                    string subOp = op.Substring(0, 1) + "=";
                    foreach (string candidate in candidates)
                    {
                        // The recursive call repeats all the normalization on the target and that
                        // one candidate.
                        res = MatchRule(subOp, target, candidate);
                        if (res)
                        {
                            return true;
                        }
                    }
                    #endregion
                    break;
                case "T=":
                    #region 時間
                    #endregion
                    break;
                case "<>":
                    #region 区間
                    //含む
                    if (isNumeric == false)
                    {
                        return false;
                    }
                    // Inclusive on both ends. With "10::20" read as 10 and 20, both 10 and 20
                    // match.
                    if (leftNumber >= lowerNumber && leftNumber <= upperNumber)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case ">=":
                    #region 以上
                    if (isNumeric == false)
                    {
                        return false;
                    }
                    // ">=", ">>", "<=" and "<<" each compare against `lowerNumber` only.
                    // `upperNumber` and any "##" width are ignored, though "::" or "##" still make
                    // the first part the bound.
                    if (leftNumber >= lowerNumber)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case ">>":
                    #region 超過、大于
                    if (isNumeric == false)
                    {
                        return false;
                    }
                    if (leftNumber > lowerNumber)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "<=":
                    #region 以下
                    if (isNumeric == false)
                    {
                        return false;
                    }
                    if (leftNumber <= lowerNumber)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "<<":
                    #region 未満　小于
                    if (isNumeric == false)
                    {
                        return false;
                    }
                    if (leftNumber < lowerNumber)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                // Compares both lowered texts after `StripBracketContent`, so they can differ in
                // the bracketed part and in '$' characters.
                case "FE":
                    #region 顔認識
                    //括弧の中を含めて判定
                    if (StripBracketContent(toComString) == StripBracketContent(otherSide))
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "IN":
                case "IH":
                case "IE":
                case "IG":
                case "IF":
                    #region 含む i
                    // The condition is split on '~'. For all five operators, an exact match
                    // between the `fbf` target and an item returns true before the looser tests.
                    // For IN, that is the only test.
                    List<string> items = StringHelper.fbm(condition, 0, '~');
                    foreach (string item in items)
                    {
                        //区別すれば
                        if (target == item)
                        {
                            return true;
                        }
                        // IH compares `fbh` forms. Only the item side is lowered after `fbh`; the
                        // target side was lowered before it.
                        if (op == "IH")
                        {
                            if (StringHelper.fbh(toComString) == StringHelper.fbh(item).ToLower())
                            {
                                return true;
                            }
                        }
                        //区別しない
                        if (toComString == item.ToLower())
                        {
                            // IE and IF accept a case-insensitive match of the trimmed target.
                            if (op == "IE")
                            {
                                return true;
                            }
                            if (op == "IF")
                            {
                                return true;
                            }
                        }
                        // IG and IF accept an exact match of the `fbd` forms.
                        if (toComLogicString == StringHelper.fbd(item))
                        {
                            if (op == "IG")
                            {
                                return true;
                            }
                            if (op == "IF")
                            {
                                return true;
                            }
                        }
                        // IF alone also accepts the `fbd` forms compared case-insensitively,
                        // making it the loosest of the five.
                        if (toComLogicString.ToLower() == StringHelper.fbd(item).ToLower()
                            && op == "IF")
                        {
                            return true;
                        }
                    }
                    #endregion
                    break;
                case "E1":
                case "E2":
                case "E3":
                case "E4":
                case "E5":
                case "E6":
                case "E7":
                case "E8":
                case "E9":
                case "F1":
                case "F2":
                case "F3":
                case "F4":
                case "F5":
                case "F6":
                case "F7":
                case "F8":
                case "F9":
                case "G1":
                case "G2":
                case "G3":
                case "G4":
                case "G5":
                case "G6":
                case "G7":
                case "G8":
                case "G9":
                case "H1":
                case "H2":
                case "H3":
                case "H4":
                case "H5":
                case "H6":
                case "H7":
                case "H8":
                case "H9":
                    #region 含む数　i
                    //E1:E9 区分け F区分けなし
                    int isIsNumber = Convert.ToInt16(op.Substring(1, 1));
                    // The letter picks how each '~'-separated keyword is searched for, and the
                    // digit is the minimum number of keywords that must occur. With E2 and
                    // "red~blue~green", target "Red and blue" counts 2 and matches.
                    string type = op.Substring(0, 1);
                    int matchCount = 0;
                    List<string> keywords = StringHelper.fbm(condition, 0, '~');
                    foreach (string keyword in keywords)
                    {
                        // E searches the lowered `toComString` directly.
                        if (type == "E")
                        {
                            if (toComString.IndexOf(keyword.ToLower()) >= 0)
                            {
                                matchCount += 1;
                            }
                        }
                        else if (type == "F")
                        {
                            // F searches the lowered `fbd` target for the `fbd` of the lowered
                            // keyword.
                            if (toComLogicString.ToLower().IndexOf(StringHelper.fbd(keyword.ToLower())) >= 0)
                            {
                                matchCount += 1;
                            }
                        }
                        else if (type == "H")
                        {
                            // H applies `fbh` to both lowered sides before searching.
                            if (StringHelper.fbh(toComLogicString.ToLower()).IndexOf(StringHelper.fbh(keyword.ToLower())) >= 0)
                            {
                                matchCount += 1;
                            }
                        }
                        else
                        {
                            // G is the only variant that keeps case: the `fbd` forms are searched
                            // as they are.
                            if (toComLogicString.IndexOf(StringHelper.fbd(keyword)) >= 0)
                            {
                                matchCount += 1;
                            }
                        }
                    }
                    // Each keyword counts once however often it occurs, so a digit larger than the
                    // keyword count can never match.
                    if (matchCount >= isIsNumber)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "J1":
                case "J2":
                case "J3":
                case "J4":
                case "J5":
                case "J6":
                case "J7":
                case "J8":
                case "J9":
                case "JU":
                case "K1":
                case "K2":
                case "K3":
                case "K4":
                case "K5":
                case "K6":
                case "K7":
                case "K8":
                case "K9":
                case "KU":
                    #region 部分判定

                    // `isIsNumber` and `matchCount` are declared in the E–H section. The switch
                    // shares one scope, so they must be assigned here before use. JU and KU need
                    // one keyword.
                    if (op == "JU" || op == "KU")
                    {
                        isIsNumber = 1;
                    }
                    else
                    {
                        //判定する文字数
                        isIsNumber = Convert.ToInt16(op.Substring(1, 1));
                    }
                    //判定した文字数
                    matchCount = 0;

                    //判定する文字
                    if (op.Substring(0, 1) == "K")
                    {
                        // K runs the same logic on `fbd` forms of the pattern and the target. The
                        // keyword comparison still lowers each keyword.
                        firstPart = StringHelper.fbd(firstPart);
                        toComString = StringHelper.fbd(toComString);
                    }
                    

                    // The pattern is expected in `firstPart`. The texts `faz` reads between '['
                    // and '-' and between '-' and ']' become the markers passed to a second `faz`
                    // call on the target.
                    string rangeStart = StringHelper.faz(firstPart, "[", "-");
                    string rangeEnd = StringHelper.faz(firstPart, "-", "]");

                    // Only this section of the target is searched, not the whole target.
                    string section = StringHelper.faz(toComString, rangeStart, rangeEnd);

                    // Keywords are whatever `fau` yields from the pattern after ']', split on '~'.
                    List<string> partKeywords = StringHelper.fbm(StringHelper.fau(firstPart, "]"), 0, '~');
                    foreach (string partKeyword in partKeywords)
                    {
                        if (section.IndexOf(partKeyword.ToLower()) >= 0)
                        {
                            matchCount += 1;
                        }
                    }
                    if (matchCount >= isIsNumber)
                    {
                        res = true;
                    }
                    // Only JU has an exclusion step; KU does not. Any exclusion keyword found in
                    // the section turns the result false even when enough keywords matched.
                    if (op == "JU")
                    {
                        // `secondPart` holds a distinct list only when the condition had a "::" or
                        // "##" separator; otherwise it is the whole condition.
                        List<string> excludeKeywords = StringHelper.fbm(secondPart, 0, '~');
                        foreach (string excludeKeyword in excludeKeywords)
                        {
                            if (section.IndexOf(excludeKeyword.ToLower()) >= 0)
                            {
                                res = false;
                            }
                        }
                    }
                    #endregion
                    break;
                case "U>":
                    #region どれも含まない
                    int hitCount = 0;
                    // Words come from the lowered condition, and a single hit makes the rule fail.
                    List<string> words = StringHelper.fbm(otherSide, 0, '~');
                    foreach (string word in words)
                    {
                        if (toComString.IndexOf(word) >= 0)
                        {
                            hitCount++;
                        }
                    }
                    // True only when none of the words occurs in the target.
                    if (hitCount == 0)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "EU":
                case "FU":
                    #region 判定の判定
                    // The raw condition is divided at "##" into an include list and an exclude
                    // list.
                    string includePart = StringHelper.fas(condition, "##");
                    int needCount = 1;
                    if (op == "FU")
                    {
                        // EU needs one include keyword (E1). FU needs all of them: "a~b~c" gives
                        // "E3".
                        needCount = StringHelper.fbm(includePart, 0, '~').Count;
                    }
                    // The exclude check runs only if the include check passed, and its result
                    // becomes the final answer.
                    res = MatchRule("E" + needCount.ToString().Trim(), target, includePart);
                    if (res == false)
                    {
                        return false;
                    }
                    string excludePart = StringHelper.fau(condition, "##");
                    res = MatchRule("U>", target, excludePart);
                    #endregion
                    break;
                case "A1":
                case "A2":
                case "A3":
                case "A4":
                case "A5":
                case "A6":
                case "A7":
                case "A8":
                case "A9":
                case "B1":
                case "B2":
                case "B3":
                case "B4":
                case "B5":
                case "B6":
                case "B7":
                case "B8":
                case "B9":
                case "C1":
                case "C2":
                case "C3":
                case "C4":
                case "C5":
                case "C6":
                case "C7":
                case "C8":
                case "C9":
                    #region 資料編

                    //jjnumber 文字数判定
                    isIsNumber = Convert.ToInt16(op.Substring(1, 1));
                    // The digit in the operator is compared with the value `fca` returns for the
                    // `fbd` forms of both sides.
                    jjnumber = StringHelper.fca(StringHelper.fbd(toComString), StringHelper.fbd(otherSide));
                    string kind = op.Substring(0, 1);

                    // A needs the digit to equal that value, B needs the value to be at least the
                    // digit, and C needs it to be at most the digit.
                    if (kind == "A" && isIsNumber == jjnumber)
                    {
                        res = true;
                    }

                    if (kind == "B" && isIsNumber <= jjnumber)
                    {
                        res = true;
                    }
                    if (kind == "C" && isIsNumber >= jjnumber)
                    {
                        res = true;
                    }
                    FileHelper.WriteTextFile("1216.txt", "A" + isIsNumber + "U" + jjnumber, "GB2312");
                    #endregion
                    break;
                case "CC"://カラー 近似色  Ux0000FF機械语言的で比較
                    // Each colour slot is nine characters with its code at offset 2, so slot i
                    // spans 9i+2 to 9i+7. The fixed suffix keeps `Substring` in range when the
                    // target is shorter than five slots.
                    toComString += "0#GGGGGG_1#GGGGGG_2#GGGGGG_3#GGGGGG_4#GGGGGG";
                    otherSide += "0#GGGGGG_1#GGGGGG_2#GGGGGG_3#GGGGGG_4#GGGGGG";
                    jjnumber = 0;
                    int nearIndex = 0;
                    while (nearIndex < 5)
                    {
                        // Each of the five slots is compared with tolerance 16 per channel.
                        if (IsColorClose(toComString.Substring(9 * nearIndex + 2, 6), otherSide.Substring(9 * nearIndex + 2, 6), 16) == true)
                        {
                            jjnumber += 1;
                        }
                        nearIndex++;
                    }
                    // CC accepts when at least four of the five slots are close.
                    if (jjnumber >= 4)
                    {
                        res = true;
                    }
                    break;
                case "CD"://カラー さらに近似色  Ux0000FF機械语言的で比較
                    // Same slot layout as CC.
                    toComString += "0#GGGGGG_1#GGGGGG_2#GGGGGG_3#GGGGGG_4#GGGGGG";
                    otherSide += "0#GGGGGG_1#GGGGGG_2#GGGGGG_3#GGGGGG_4#GGGGGG";
                    jjnumber = 0;
                    int exactIndex = 0;
                    while (exactIndex < 5)
                    {
                        if (IsColorClose(toComString.Substring(9 * exactIndex + 2, 6), otherSide.Substring(9 * exactIndex + 2, 6), 3) == true)
                        {
                            jjnumber += 1;
                        }
                        exactIndex++;
                    }
                    // CD needs all five slots within tolerance 3, so it is stricter than CC on
                    // both counts.
                    if (jjnumber >= 5)
                    {
                        res = true;
                    }
                    break;
                case "CE":
                case "CF"://（いずれかの条件）or
                    #region or
                    // The target is split on '=' into several colour entries. Each entry is tested
                    // against the whole condition with CC (CE) or CD (CF), and the first success
                    // returns true.
                    List<string> colorEntries = StringHelper.fbm(toComString, 0, '=');
                    string colorOp = "CC";
                    if (op == "CF")
                    {
                        colorOp = "CD";
                    }
                    foreach (string colorEntry in colorEntries)
                    {
                        if (MatchRule(colorOp, colorEntry, condition))
                        {
                            FileHelper.WriteLog("ccl.txt", "true:", colorEntry, "", "");
                            return true;
                        }
                        else
                        {
                            FileHelper.WriteLog("ccl.txt", "false:", colorEntry, "", "");
                        }
                    }
                    #endregion
                    break;
                case "CG":
                case "CH":
                    #region　O
                    // The condition is split on '=' into groups, and each group must pass CE (CG)
                    // or CF (CH) against the target. This is an AND over groups, each of which is
                    // an OR over target entries.
                    List<string> groups = StringHelper.fbm(otherSide, 0, '=');
                    string groupOp = "CE";
                    if (op == "CH")
                    {
                        groupOp = "CF";
                    }
                    
                    foreach (string group in groups)
                    {
                        if (!MatchRule(groupOp, toComString, group))
                        {
                            return false;
                        }
                    }
                    // An empty group list leaves `res` false instead of matching vacuously.
                    if (groups.Count >= 1)
                    {
                        res = true;
                    }
                    #endregion
                    break;
                case "CR":
                    #region パレット16 近似色 機械语言的で比較
                    // Compares a single six-character colour code on each side with tolerance 16
                    // per channel.
                    res = IsColorClose(toComString, otherSide, 16);
                    #endregion
                    break;
                case "CS":
                    #region パレット16 同じ色 機械语言的で比較
                    // Same comparison as CR, with tolerance 3.
                    res =  IsColorClose(toComString, otherSide, 3);
                    #endregion
                    break;
                case "CM":
                    #region OR
                    // CM is an OR over the '~'-separated colours of the condition, each checked
                    // with the tight tolerance 2.
                    List<string> palette = StringHelper.fbm(otherSide, 0, '~');
                    foreach (string color in palette)
                    {
                        if (IsColorClose(toComString, color, 2))
                        {
                            return true;
                        }
                    }
                    #endregion
                    break;
            }
            return res;
        }
        #region 相関関係

        /// <summary>
        /// カラーのパレット機械语言的で加工
        /// </summary>
        /// <param name="color1"></param>
        /// <param name="color2"></param>
        /// <param name="tolerance">幅移動</param>
        /// <returns></returns>
        private static bool IsColorClose(string color1, string color2, int tolerance)
        {
            bool res = false;
            // The padding keeps the three two-character `Substring` reads in range when a colour
            // text is shorter than six characters.
            string toComString = color1 + "aaaaaa";//安全に
            string otherSide = color2 + "bbbbbb";
            
            // Characters 0–1, 2–3 and 4–5 are read as the three channels and converted by
            // `CodeParser.ejn`.
            int R1 = CodeParser.ejn(toComString.Substring(0, 2));
            int G1 = CodeParser.ejn(toComString.Substring(2, 2));
            int B1 = CodeParser.ejn(toComString.Substring(4, 2));

            int R2 = CodeParser.ejn(otherSide.Substring(0, 2));
            int G2 = CodeParser.ejn(otherSide.Substring(2, 2));
            int B2 = CodeParser.ejn(otherSide.Substring(4, 2));
            // All three channel differences must be within `tolerance`. With tolerance 3, channels
            // 120/130/140 vs 122/131/143 pass, but a difference of 4 in any channel fails.
            if (Math.Abs(R1 - R2) <= tolerance &&
                Math.Abs(G1 - G2) <= tolerance &&
                Math.Abs(B1 - B2) <= tolerance)
            {
                res = true;
            }
            
            FileHelper.WriteLog("ccl.txt", res.ToString() + ":" + color1, color2, "", "");

            return res;
        }

        /// <summary>
        /// 括弧の中を含めていろいろ判定取得
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string StripBracketContent(string text)
        {
            // `bracketPart` is removed only when it is non-empty and not the whole text; otherwise
            // the text is kept as it is.
            string bracketPart = StringHelper.faz(text, "[", "]");
            string res;
            if (bracketPart != text && bracketPart != "")
            {
                // `Replace` removes every occurrence of `bracketPart`, including any outside the
                // brackets.
                res = text.Replace(bracketPart, "");
            }
            else
            {
                res = text;
            }
            // Clears an empty "[]" that remains after removal. If `bracketPart` is "abc",
            // "x[abc]$" becomes "x[]$" and then "x".
            res = res.Replace("[]", "");
            res = res.Replace("$", "");
            return res;
        }
        #endregion
    }
}
