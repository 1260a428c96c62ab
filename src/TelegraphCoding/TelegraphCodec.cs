/*
 * Encodes text as Chinese characters drawn from a 36-by-36 table. EncodeText turns the text into
 * GB2312 bytes written as hex, maps each hex pair through ToTelegraphNumber to a row*100+column
 * number shifted by a key offset, and NumberToChinese turns that into a table character. A header
 * character carries hex length and key, a fixed separator follows, then random filler characters.
 * NumberToCode and the negative mode of NumberToChinese map numbers and characters back.
 */
using System;
using System.Text;

namespace TelegraphCoding
{
    public class TelegraphCodec
    {
        /// <summary>
        /// Spaces are dropped and each pair is parsed as base 16; if a pair fails to parse, it and
        /// all later bytes stay zero.
        /// </summary>
        public static byte[] HexToBytes(string hex)
        {
            hex = hex.Replace(" ", "");
            if (hex.Length % 2 != 0)
            {
                hex += " ";
            }
            byte[] bytes = new byte[hex.Length / 2];
            try
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                }
            }
            catch
            {
            }
            return bytes;
        }

        public static string BytesToHex(byte[] bytes)
        {
            string result = "";
            if (bytes != null)
            {
                // Each byte becomes two uppercase hex digits, so {0x4A, 0x05} gives "4A05"; null
                // gives "".
                for (int i = 0; i < bytes.Length; i++)
                {
                    result = result + bytes[i].ToString("X2");
                }
            }
            return result;
        }

        public static int ToTelegraphNumber(string code)
        {
            string text = "00" + code.Trim().ToUpper().ToString();
            text = dn.StringHelper.fat(text, 2);
            // The first two characters of the adjusted text are each mapped through
            // CodeCharToIndex, the first becoming the hundreds and the second the units.
            string digit = text.Substring(0, 1);
            int high = CodeCharToIndex(digit);
            digit = text.Substring(1, 1);
            return high * 100 + CodeCharToIndex(digit);
        }

        private static int CodeCharToIndex(string digit)
        {
            string alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int index = 0;
            string text = "0" + digit.Trim().ToUpper().ToString();
            text = dn.StringHelper.fat(text, 1);
            // The alphabet position is the value, so digits give 0–9 and letters 10–35; text not
            // found gives 0.
            index = alphabet.IndexOf(text);
            if (index < 0)
            {
                index = 0;
            }
            return index;
        }

        public static string NumberToCode(int number)
        {
            if (number <= 0)
            {
                return "00";
            }
            string alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // Hundreds pick the first character and the remainder the second, each clamped to 35;
            // 1117 gives "BH", and zero or below gives "00".
            int high = number / 100;
            int low = number % 100;
            if (high > 35)
            {
                high = 35;
            }
            if (low > 35)
            {
                low = 35;
            }
            return alphabet.Substring(high, 1) + alphabet.Substring(low, 1);
        }

        public static string NumberToChinese(int number, string character = "")
        {
            string[] table = new string[36]
            {
      "做座坐作左昨遵尊醉罪最嘴钻祖组阻族卒足租奏走纵总踪棕神深身伸申摄涉射社设",
      "宗自字紫子滋资姿咨仔着啄浊桌捉拙准追撞状壮装庄妆赚转商伤善扇陕闪珊衫杉删",
      "砖专爪抓铸筑蛀著祝柱驻注助住嘱煮属主逐烛竹蛛猪诸珠株三赛塞洒撒弱若润闰瑞",
      "朱骤皱昼宙轴粥洲周舟州重众仲种肿钟终忠中置智致秩质治扔任认刃忍仁人热惹绕",
      "帜制志至指纸址旨只止殖植职值直侄执蜘脂肢织知枝芝汁支拳泉权全圈趣去娶取渠",
      "之症政郑证正整蒸筝睁挣征争震镇振阵枕诊真珍侦针贞浙这蜻清卿倾轻青勤禽琴秦",
      "者哲折遮罩照赵兆召找招障胀杖帐仗丈掌涨章张站战占崭盏抢墙强腔枪歉欠遣浅潜",
      "展斩粘沾寨债窄宅摘榨炸诈眨闸轧扎渣赠增曾怎贼责泽择则气起启岂企乞旗棋骑祈",
      "躁燥造皂灶澡枣早糟遭葬脏赞暂咱在再宰灾杂韵晕运孕陨允剖魄破迫婆泼坡萍瓶屏",
      "匀云越跃阅悦钥岳月约愿院怨远源缘援袁圆原园员元鸳冤誉片僻匹脾疲皮劈披批碰",
      "愈遇裕御喻欲域预浴狱育玉语雨羽屿宇与榆愚愉渔娱鱼余予跑袍炮抛胖旁乓盼叛判",
      "于诱幼右又有友游油邮犹由尤悠幽忧优用涌勇泳咏永庸拥佣努奴弄浓农纽扭牛凝宁",
      "硬映影赢蝇营盈迎鹰樱婴英应印隐饮引银吟音姻阴因翼毅意嫩呢闹脑恼挠难南男耐",
      "谊益疫易译抑役异亦议艺忆亿义椅倚蚁以已乙疑遗移姨宜仪目木亩母某谋默墨漠莫",
      "依医衣一液夜页叶业野冶也爷耀要药咬遥摇谣窑姚邀腰妖样蔑灭庙妙秒描苗面勉免",
      "痒氧养仰洋杨阳羊扬鸯秧殃央燕雁焰验艳宴厌演眼掩颜盐研萌们闷门妹美每霉煤梅",
      "炎沿岩言严延淹烟咽讶亚雅哑崖芽牙鸭鸦押呀压迅讯训循询漫慢满瞒馒蛮脉卖麦迈",
      "驯旬巡寻血雪学穴选旋悬玄宣轩蓄絮续绪畜叙序旭许徐需虚锣萝罗论轮略掠乱卵绿",
      "须锈袖绣秀朽羞修休熊雄胸匈兄凶性幸姓杏醒型形行刑腥星芦卢露漏陋搂楼拢垄隆",
      "兴信薪新欣辛芯心谢械屑卸泻泄写鞋携斜胁邪协歇些笑校效陵铃玲岭灵伶琳淋临林",
      "肖孝晓小销消宵削橡像象项巷向想响享祥详箱香相乡献羡馅两粱粮梁凉良链恋炼练",
      "陷宪限线现县险显嫌衔咸贤弦闲鲜掀纤先仙厦夏吓下霞狭峡吏立厉历力理里李礼黎",
      "侠瞎虾隙细系戏喜洗袭席习膝熄锡溪稀惜悉牺息析希吸西夕姥老牢劳捞浪朗廊狼郎",
      "雾悟误物务勿舞捂侮武伍午五梧吴无屋巫呜污乌握卧沃我窝拉垃阔括扩困捆昆愧葵",
      "翁问稳吻蚊闻纹文温慰喂胃畏味位未卫委尾伪伟维唯违围为裤库苦哭枯寇扣口控恐",
      "微威危望旺忘妄枉往网王亡汪万碗晚挽顽玩完丸湾弯外歪袜科靠烤考炕抗扛糠康看",
      "瓦蛙挖娃拓妥鸵驼驮脱拖托屯吞退腿推团兔吐土屠途涂徒图决绢倦卷鹃捐聚锯距据",
      "突秃透投头偷痛筒桶统童铜桐同通艇挺蜓停庭亭廷听厅帖铁就救旧酒久九揪究纠镜",
      "贴跳条挑填甜田添天替惕剃体蹄题提踢梯腾疼特套讨萄淘陶经京禁浸晋进近劲尽锦",
      "桃逃滔掏涛趟烫躺倘糖膛塘堂唐汤探炭叹毯坦痰谈坛滩摊贪她竭截捷结洁杰劫节街",
      "泰态太苔抬台胎踏塔塌它他锁索所缩笋损孙穗碎岁随虽算蒜焦椒胶骄浇娇郊交酱降",
      "酸塑宿速素肃诉俗苏艘搜颂送诵宋松肆饲似寺四死撕斯思私舰健贱荐剑建件见简检",
      "司丝嗽硕说顺睡税水谁爽霜双拴帅甩摔衰耍刷数竖树述束术稼嫁假架驾价贾甲嘉家",
      "薯鼠暑熟蔬输舒疏梳殊枢叔书瘦授售兽受寿首守手收誓释逝脊挤己几籍集疾急极即",
      "适柿是室饰试视势侍事式示世氏士驶始使史食蚀拾实识时石获货或伙火活混魂浑婚",
      "什十湿狮施诗师失尸剩盛圣省绳胜牲声生升慎渗甚肾婶审沈煌黄凰皇慌荒焕患换唤"
            };
            string result = "0";
            int value = 0;
            // A negative number switches to reverse lookup: the argument's first character is
            // searched row by row and its position returned as row*100+column, or "0" if absent.
            if (number < 0)
            {
                char target = (character.Trim() + "0")[0];
                for (int row = 0; row <= 35; row++)
                {
                    for (int col = 0; col <= 35; col++)
                    {
                        if (table[row][col] == target)
                        {
                            value = row * 100 + col;
                            return value.ToString();
                        }
                    }
                }
            }
            else
            {
                int row = number / 100;
                int col = number % 100;
                // Clamping both parts to 35 means every non-negative number maps to some table
                // character.
                if (row > 35)
                {
                    row = 35;
                }
                if (col > 35)
                {
                    col = 35;
                }
                result = table[row][col].ToString();
            }
            return result;
        }

        public string EncodeText(string text, int key = 666000)
        {
            string hex = BytesToHex(Encoding.GetEncoding("GB2312").GetBytes(text));
            if (hex.Length % 2 == 1)
            {
                hex += " ";
            }
            StringBuilder builder = new StringBuilder();
            int value = 0;
            // Only key modulo 20 is used, so the default 666000 acts as 0.
            key %= 20;
            // Header value is hex length times 100 plus key: 4 hex digits with key 7 give 407, row
            // 4 column 7.
            value = hex.Length * 100;
            value += key;
            builder.Append(NumberToChinese(value));
            Random random;
            for (int i = 0; i < hex.Length; i += 2)
            {
                value = ToTelegraphNumber(hex.Substring(i, 2));
                // Adding key*101 raises both row and column by key; pair value 410 with key 7
                // gives 1117.
                value += key * 101;
                builder.Append(NumberToChinese(value));
            }
            // This fixed character separates the data from the filler.
            builder.Append("阿");
            random = new Random();
            for (int i = 0; i < key; i++)
            {
                // Filler rows and columns are 0–15 before the same offset, and their count equals
                // the reduced key.
                value = random.Next(0, 10000) % 16 * 100 + random.Next(0, 10000) % 16;
                value += key * 101;
                builder.Append(NumberToChinese(value));
            }
            return builder.ToString();
        }

        public string GetWatermark(string text, int key = 666)
        {
            if (text.Length < 1)
            {
                return "";
            }
            // Non-empty text always yields the same fixed marker string.
            return "云帆示例";
        }
    }
}
