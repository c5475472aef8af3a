/*
 * Holds a fixed table of short captions, each tagged with location flags, character flags and an
 * icon kind, and hands one back at random for a requested location and character. Awake fills the
 * table through InitDictionary, so Get works only once the component has woken or InitDictionary
 * has been called directly. Callers that hold the game's own Fields and CharacterId values first
 * turn them into the flag enums with the two Convert overloads, then pass the results to Get. The
 * returned entry's icon can be turned into a string name through GetTriggerName. Each entry's text
 * is fixed to one of its two strings when the table is built, according to
 * LanguageDetecter.IsJapanese at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// As a MonoBehaviour this lives on a GameObject, and every instance builds and keeps its own
    /// copy of the table.
    /// </summary>
    public class SerihuDictionary : MonoBehaviour
    {
        //場所
        [Flags]
        public enum F
        {
            /// <summary>
            /// Each location is its own bit, so one entry can be valid in several places by OR-ing
            /// them; for example Home|Park|Swee is 1|2|4 = 7.
            /// </summary>
            Home = 1 << 0,
            Park = 1 << 1,
            Swee = 1 << 2,
            Shri = 1 << 3,
            Neon = 1 << 4,
            /// <summary>
            /// Endi and EndiWakusei are used only by the entries whose ids are numbered from 1000
            /// upward, and both are left out of ALL.
            /// </summary>
            Endi = 1 << 5,
            EndiWakusei = 1 << 6,
            /// <summary>
            /// ALL joins the five ordinary locations into 31. An entry tagged ALL matches a Get for
            /// any one of them, but never a Get for Endi (32) or EndiWakusei (64).
            /// </summary>
            ALL = Home | Park | Swee | Shri | Neon,
        }

        //キャラクター
        [Flags]
        public enum C
        {
            /// <summary>
            /// Characters work the same way as locations, with one bit each, so a single entry can
            /// list several characters at once.
            /// </summary>
            Tam = 1 << 0,
            Him = 1 << 1,
            Tsu = 1 << 2,
            Mas = 1 << 3,
            Jim = 1 << 4,
            Fuj = 1 << 5,
            /// <summary>
            /// Tai through Fut appear only in the entries that use the Endi and EndiWakusei
            /// locations.
            /// </summary>
            Tai = 1 << 6,
            Bun = 1 << 7,
            Hed = 1 << 8,
            Sat = 1 << 9,
            Fut = 1 << 10,
            /// <summary>
            /// ALL is bits 0 to 5 (Tam through Fuj), which is 63. It leaves out Tai, Bun, Hed, Sat
            /// and Fut, so an ordinary ALL entry is never returned for those five.
            /// </summary>
            ALL = Tam | Him | Tsu | Mas | Jim | Fuj,
        }

        /// <summary>
        /// Icon kind stored on each entry. Unlike F and C this enum has no Flags attribute, and its
        /// values are plain sequential numbers, not bits.
        /// </summary>
        public enum I
        {
            /// <summary>
            /// None is given to every entry in the id-1000 block. GetTriggerName has no case for
            /// it, so that method sends it to its default branch.
            /// </summary>
            None,
            Question,
            Exclamation,
            Heart,
            Dot
            
        }

        /// <summary>
        /// The entire table. It stays null until InitDictionary runs, and each run replaces it with
        /// a newly built list.
        /// </summary>
        List<Serihu> serihuList { get; set; }

        /// <summary>
        /// Unity calls Awake when the object is loaded, before Start runs on objects in the same
        /// scene load, so a caller asking from its own Start finds the table already filled.
        /// </summary>
        private void Awake()
        {
            // Get reads serihuList straight away. If this line had not run, the Where call in Get
            // would receive a null source and throw.
            InitDictionary();
        }

        /// <summary>
        /// Builds a new list from scratch each call. Every entry's text is chosen again from
        /// LanguageDetecter.IsJapanese, so calling this again makes any later Get return text
        /// picked by the current value.
        /// </summary>
        public void InitDictionary()
        {
            // The id-1000 block takes its ids from this counter with post-increment, so the first
            // of those entries gets 1000, the next 1001, and so on in list order. Ordinary entries
            // carry fixed ids from 1 to 104, so the two ranges never overlap.
            var endingSerihuId = 1000;
            // Each entry is built from an id, location flags, character flags, an icon and a text.
            // The text is the first string of the pair when IsJapanese is true and the second
            // otherwise. Nothing checks that ids are unique, and list order does not affect Get
            // because Get shuffles.
            serihuList = new List<Serihu>()
            {

                new Serihu(1,F.Home,C.Tam|C.Mas|C.Tsu,I.Exclamation, LanguageDetecter.IsJapanese ? "儿子蹦蹦跳跳" : "The boy is hopping up and down."),
                new Serihu(2,F.Home, C.ALL,I.Heart, LanguageDetecter.IsJapanese ? "好像希望你再摸摸他" : "Looks like he wants to be pet more. "),
                new Serihu(3,F.Home,C.Tam,I.Question, LanguageDetecter.IsJapanese ?"里面的东西冒出来了" : "The contents inside are coming out!"),
                new Serihu(4,F.Home,C.Him|C.Tsu|C.Jim,I.Exclamation, LanguageDetecter.IsJapanese ?"正在对着窗外遐想联翩" : "His thoughts are running out the window."),
                new Serihu(5,F.Home,C.Tsu|C.Fuj,I.Question, LanguageDetecter.IsJapanese ?"已经思考了一个多钟头，为什么窗户是透明的" : "He thinks about why windows are transparent for an hour."),
                new Serihu(6,F.Home,C.Jim,I.Question, LanguageDetecter.IsJapanese ?"一直在窗边倾听外界声音" : "He is listening to sounds by the window."),
                new Serihu(7,F.Home,C.Him|C.Tsu|C.Mas,I.Exclamation, LanguageDetecter.IsJapanese ?"在咬蜡笔盒。好像误以为蜡笔是色彩缤纷的点心" : "He's chewing on a box of crayons. He must think they're multi-colored candies."),
                new Serihu(8,F.Home,C.Him|C.Mas,I.Exclamation, LanguageDetecter.IsJapanese ?"蜡笔将他的心染上缤纷的色彩" : "The crayons are coloring his heart."),
                new Serihu(9,F.Home,C.Him|C.Tsu|C.Mas|C.Fuj,I.Question, LanguageDetecter.IsJapanese ?"也许某一天就会说想当画家" : "I thinks he's telling us he wants to be a painter."),
                new Serihu(10,F.Home,C.Tsu|C.Fuj,I.Exclamation, LanguageDetecter.IsJapanese ?"画了一些难以名状的画" : "He's produced an abstract work of art."),
                new Serihu(11,F.Home,C.Him|C.Tsu|C.Mas|C.Jim,I.Heart, LanguageDetecter.IsJapanese ?"画中，你和儿子手牵手" : "In the picture you and the boy are holding hands."),
                new Serihu(12,F.Home,C.Him|C.Mas,I.Question, LanguageDetecter.IsJapanese ?"正在享受窗帘的柔软" : "He's indulging in the sensation of the soft curtain fabric."),
                new Serihu(13,F.Home,C.Him|C.Mas|C.Jim,I.Exclamation, LanguageDetecter.IsJapanese ?"窗帘可以包裹住儿子的一切" : "The curtain has completely engulfed the boy."),
                new Serihu(14,F.Home,C.Him|C.Tsu|C.Mas|C.Jim|C.Fuj,I.Exclamation, LanguageDetecter.IsJapanese ?"保持房间明亮，远离屏幕玩耍" : "Why don't you make the room a brighter place and go play?"),
                new Serihu(15,F.Home,C.Tsu|C.Fuj,I.Question, LanguageDetecter.IsJapanese ?"盯着神秘机械飘忽不定的光芒看入了迷" : "He is fascinated by the mystery machine's soft light."),
                new Serihu(16,F.Home,C.Tsu|C.Fuj,I.Question, LanguageDetecter.IsJapanese ?"想抓住神秘机械飘忽不定的光" : "He is trying to catch the mystery machine's soft light."),
                new Serihu(17,F.Home,C.Him|C.Tsu|C.Mas|C.Jim|C.Fuj,I.Question, LanguageDetecter.IsJapanese ?"在地板上来滚去" : "He's spinning around on the floor."),
                new Serihu(18,F.Home,C.Fuj,I.Exclamation, LanguageDetecter.IsJapanese ?"盯着什么都没有的墙壁" : "He's just staring at the wall..."),
                new Serihu(19,F.Home,C.Him|C.Mas,I.Exclamation, LanguageDetecter.IsJapanese ?"好像想成为电视明星" : "Looks like he's got his heart set on being a TV celebrity."),
                new Serihu(20,F.Home,C.Jim|C.Fuj,I.Exclamation, LanguageDetecter.IsJapanese ?"盯着不属于自己的另一个世界" : "He is spacing out completely."),
                new Serihu(21,F.Home,C.Tsu|C.Fuj,I.Heart, LanguageDetecter.IsJapanese ?"眼神空洞，面带笑容" : "He is grinning with blank eyes."),
                new Serihu(22,F.Home,C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"好像希望你让他一个人待会儿" : "He somehow wants to stay right here."),
                new Serihu(23,F.Home,C.Tsu|C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"在桌子的阴影里发呆" : "The boy is resting in the shade of the table."),
                new Serihu(24,F.Home,C.Him|C.Tsu, I.Question, LanguageDetecter.IsJapanese ?"很喜欢桌子上凉凉的地方" : "The boy has taken a liking to the cool part of the table."),
                new Serihu(25,F.Home,C.Jim|C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"希望下次买玻璃桌子" : "Next time we buy a table he wants it to be made of glass."),
                new Serihu(26,F.Home,C.Mas|C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"被想坐在桌子上面的欲望驱使" : "The boy has a strong desire to sit on the table."),
                new Serihu(27,F.ALL,C.ALL, I.Exclamation, LanguageDetecter.IsJapanese ?"被宝玉的光辉迷惑" : "He is perplexed by the sparkling orbs."),
                new Serihu(28,F.ALL,C.ALL, I.Exclamation, LanguageDetecter.IsJapanese ?"宝玉光芒闪耀，仿佛看穿了他的心" : "The orbs are shimmering through the boy's heart."),
                new Serihu(29,F.ALL,C.ALL, I.Question, LanguageDetecter.IsJapanese ?"看起来像是宝玉，其实不是，不，果然还是宝玉" : "It looks like an orb but really it's not... no wait... It is! It is!"),
                new Serihu(30,F.Park,C.Tsu|C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"想要回家" : "The boy wants to go home."),
                new Serihu(31,F.Park,C.Him|C.Mas, I.Question, LanguageDetecter.IsJapanese ?"全身砂子" : "The boy is covered in sand like a powdered cinnamon doughnut. "),
                new Serihu(32,F.Park,C.Him|C.Tsu|C.Mas|C.Jim|C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"在滑滑梯" : "He is sliding down the slide."),
                new Serihu(33,F.Park,C.Him|C.Mas, I.Question, LanguageDetecter.IsJapanese ?"滑太多次滑梯了，身体有些磨损" : "The boy slid down the slide so much his body is literally wearing down."),
                new Serihu(34,F.Park,C.Him|C.Tsu|C.Mas|C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"在感受清爽的风" : "He feels the cool wind on his face."),
                new Serihu(35,F.Park,C.Tsu|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"忸忸怩怩地想去荡秋千" : "The boy is dancing around wanting to go on the swing."),
                new Serihu(36,F.Park,C.Mas|C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"在分析秋千的结构" : "The boy is analyzing the construction of the swing."),
                new Serihu(37,F.Park,C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"在秋千中找到了永动机的可能性" : "His findings conclude that the swing is actually a perpetual motion machine."),
                new Serihu(38,F.Park,C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"在观察攀爬架的复杂构造" : "The boy is glancing over the complex design of the jungle gym."),
                new Serihu(39,F.Park,C.Him|C.Mas|C.Jim, I.Question, LanguageDetecter.IsJapanese ?"想爬到攀爬架顶端" : "He wants to climb to the top of the jungle gym."),
                new Serihu(40,F.Park,C.Tsu|C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"儿子一个人玩不了秋千" : "The boy is alone on the see saw with no one to play with."),
                new Serihu(41,F.Park,C.Him|C.Mas, I.Heart, LanguageDetecter.IsJapanese ?"好像想和你一起荡秋千。" : "He wants to see saw with you!"),
                new Serihu(42,F.Park,C.Mas|C.Fuj,I.Exclamation, LanguageDetecter.IsJapanese ?"正在做沙堡。造型十分精致" : "He is building the perfect sandcastle right down the minute details."),
                new Serihu(43,F.Park,C.Him|C.Tsu, I.Exclamation, LanguageDetecter.IsJapanese ?"开了一家卖砂球的店" : "I think he wants open a sand cake shop."),
                new Serihu(44,F.Park,C.Him|C.Mas|C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"在和动物的玩具打招呼" : "The boy is saying hello to each animal ride on the playground."),
                new Serihu(45,F.Park,C.Him|C.Tsu|C.Mas|C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"好像想问你这些玩具是什么动物" : "He wants to know what kind of animal ride you are."),
                new Serihu(46,F.Swee,C.Him|C.Tsu|C.Mas|C.Jim|C.Fuj, I.Heart, LanguageDetecter.IsJapanese ?"没有面包，吃蛋糕不就好了吗" : "Well, if there's no cake, how about some bread?"),
                new Serihu(47,F.Swee,C.Him|C.Mas, I.Heart, LanguageDetecter.IsJapanese ?"被高中女生包围了。她们说“讨厌啦乱可爱一把的”" : "The high school girls are absolutely adoring the boy."),
                new Serihu(48,F.Swee,C.Tsu|C.Mas|C.Jim, I.Heart, LanguageDetecter.IsJapanese ?"被高中女生的大腿迷住了" : "He is checking out the high school girls' legs."),
                new Serihu(49,F.Swee,C.Him|C.Tsu|C.Mas, I.Heart, LanguageDetecter.IsJapanese ?"看厨师一个接一个做点心看入了迷" : "The boy seems intensely focused on the chef's freshly made treats."),
                new Serihu(50,F.Swee,C.Mas|C.Jim, I.Heart, LanguageDetecter.IsJapanese ?"看到点心做好，儿子不断鼓掌，厨师一脸得意" : "The chef is beaming with pride as the boy applauds such fine confections."),
                new Serihu(51,F.Swee,C.Him|C.Tsu|C.Mas|C.Jim, I.Heart, LanguageDetecter.IsJapanese ?"女招待给儿子拿了一个蛋糕。幸运！" : "The waitress brought out a cake! YAY!"),
                new Serihu(52,F.Swee,C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"差点被女招待踩到" : "The waitress almost squished the boy underneath her feet."),
                new Serihu(53,F.Swee,C.Him|C.Tsu|C.Mas|C.Jim|C.Fuj, I.Heart, LanguageDetecter.IsJapanese ?"四处传来香喷喷的气味" : "A sweet smell fills the room."),
                new Serihu(54,F.Swee,C.Mas|C.Jim|C.Fuj, I.Heart, LanguageDetecter.IsJapanese ?"在儿子眼中，甜点仿佛是宝石" : "The boy eyes a sweet confection as if it were a diamond."),
                new Serihu(55,F.Shri,C.Mas|C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"和金鱼一起游泳" : "He's swimming with the goldfish."),
                new Serihu(56,F.Shri,C.Mas|C.Jim|C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"在吃刨冰。好像脑袋很疼。" : "Looks like a brain freeze from eating a snow-cone."),
                new Serihu(57,F.Shri,C.Mas|C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"好像想吃苹果糖" : "The boy really wants a candy apple."),
                new Serihu(58,F.Shri,C.Mas|C.Jim|C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"炒面的味道" : "The smell of yakisoba."),
                new Serihu(59,F.Shri,C.Mas, I.Exclamation, LanguageDetecter.IsJapanese ?"儿子被棉花糖弄得浑身黏黏的，向你走来！" : "He is running around all sticky from the cotton candy."),
                new Serihu(60,F.Shri,C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"在偷看抽奖箱。好像想作弊？" : "What?! Is he trying to cheat with the fortune box?"),
                new Serihu(61,F.Shri,C.Jim, I.Question, LanguageDetecter.IsJapanese ?"想往里丢香火钱。明明自己就是神之子" : "He wants to throw some coins in the box at the temple in spite of being the son of a god."),
                new Serihu(62,F.Shri,C.Mas|C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"想知道巫女挥着的那个白白的东西叫什么" : "He wants to know the name of the white things she's waving around."),
                new Serihu(63,F.Shri,C.Mas|C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"喝了巫女给的甜酒，好像有点醉了" : "The boy is a little tipsy from drinking the amazake from the shrine maiden."),
                new Serihu(64,F.Shri,C.Mas, I.Exclamation, LanguageDetecter.IsJapanese ?"在和来参拜的人打招呼。异国文化交流？" : "He is greeting the visitors to the shrine. A cultural exchange."),
                new Serihu(65,F.Shri,C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"和来参拜的人一起参拜。明明是神之子？" : "Even though he's the son of a god he prays with the shrine visitors."),
                new Serihu(66,F.Shri,C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"好像不信神。明明是神之子。" : "Despite being the son of a god, he shows no signs of faith."),
                new Serihu(67,F.Shri,C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"很怀疑参拜有没有效果" : "He doubts the prayers have any effect."),
                new Serihu(68,F.Shri,C.Mas|C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"灯笼昏暗的光芒把儿子照成了橘黄色" : "The lantern is hitting the boy with a dim orange light."),
                new Serihu(69,F.Neon,C.Mas|C.Jim|C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"品味着当不良的感觉" : "He's got a streak of evil running in him right now."),
                new Serihu(70,F.Neon,C.Mas|C.Jim, I.Question, LanguageDetecter.IsJapanese ?"在眺望霓虹街闪亮亮的景色" : "The boy is entranced by the flood of neon lights."),
                new Serihu(71,F.Neon,C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"看着天上闪耀的群星，浮想联翩" : "Thoughts are flying through the boy's head as he stares at the starry sky."),
                new Serihu(72,F.Neon,C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"在观察下水道盖" : "He's fixed on the manhole cover's design."),
                new Serihu(73,F.Neon,C.Mas|C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"下水道盖为什么是圆的呢？" : "Why are manhole's round?"),
                new Serihu(74,F.Neon,C.Mas|C.Jim|C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"炽亮的电灯照亮了儿子" : "The streetlight is flickering over the boy."),
                new Serihu(75,F.Neon,C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"好像想躲进电灯照不到的黑暗中" : "He wants to hide himself where the lights can't reach."),
                new Serihu(76,F.Neon,C.Mas|C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"在看醉鬼。自己可不能变成那样" : "Don't be a drunken fool!"),
                new Serihu(77,F.Neon,C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"看到醉鬼吐了一地，儿子被吓坏了" : "Our drunken boy kills the mood with a raging vomit."),
                new Serihu(78,F.Neon,C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"通过醉鬼理解了人类社会的黑暗" : "He is discovering the dark side of humanity in his drunken stupor."),
                new Serihu(79,F.Neon,C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"被穿黑衣服的人凶恶的视线吓坏了" : "The piercing eyes of the black clothes are scary."),
                new Serihu(80,F.Neon,C.Mas, I.Exclamation, LanguageDetecter.IsJapanese ?"精神抖擞地对穿黑衣的人打招呼。好厉害" : "The boy is fervently greeting the black clothes."),
                new Serihu(81,F.Neon,C.Mas|C.Jim|C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"黑猫喵～" : "A black cat! Meow!"),
                new Serihu(82,F.Neon,C.Mas|C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"学着喵喵叫，想吸引猫咪注意力" : "The boy is calling the cat back. \"Meow! Meow!\""),
                new Serihu(83,F.Neon,C.Mas|C.Jim, I.Question, LanguageDetecter.IsJapanese ?"绕着路障跑来跑去，好像想用来当帽子" : "The boy is wrapped around the cone. Looks like he's going to make it his hat."),
                new Serihu(84,F.Neon,C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"在看着垃圾袋，好像很想钻进去？" : "He's fixed on that garbage bag. He wants to go inside?"),
                new Serihu(85,F.Neon,C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"戳着垃圾袋，把里面的东西洒出来了。唉～" : "He's poking at the bag and messing up the garbage."),
                new Serihu(86,F.Neon,C.Mas, I.Exclamation, LanguageDetecter.IsJapanese ?"把垃圾捡起来扔进了垃圾箱。真是好孩子" : "He's picking up the garbage and putting it in the can. Good boy."),
                new Serihu(87,F.Neon,C.Mas, I.Exclamation, LanguageDetecter.IsJapanese ?"自己会发光，成了霓虹招牌的一部分" : "He became part of the neon sign with his own light!"),
                new Serihu(88,F.Neon,C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"觉得自己和路边的垃圾有相似之处" : "On the side of the road he is stacking up the trash and himself!"),
                new Serihu(89,F.Neon,C.Jim|C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"好像不是会主动去捡垃圾的乖孩子" : "He doesn't seem like a good boy who'd pick up the trash himself."),
                new Serihu(90,F.Neon,C.Fuj, I.Question, LanguageDetecter.IsJapanese ?"混在垃圾之中，好像在等着被捡走？" : "He's wrapped up in the trash. Is he waiting to be picked up?"),
                new Serihu(91,F.Neon,C.Jim, I.Question, LanguageDetecter.IsJapanese ?"躺在马路中间" : "The boy is laying out on the street."),
                new Serihu(92,F.Neon,C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"被霓虹街的气氛吞没了" : "The air of the neon street overwhelms the boy."),
                new Serihu(93,F.Home,C.Tam, I.Question, LanguageDetecter.IsJapanese ?"儿子光溜溜的" : "The boy is slippery."),
                new Serihu(94,F.Home|F.Park|F.Swee,C.Him, I.Exclamation, LanguageDetecter.IsJapanese ?"对你露出满面笑容" : "He is smiling ear to ear at you."),
                new Serihu(95,F.Home|F.Park|F.Swee,C.Tsu, I.Question, LanguageDetecter.IsJapanese ?"好像不太喜欢和别人在一起" : "He's not the kind of person to be together with someone."),
                new Serihu(96,F.ALL,C.Mas, I.Exclamation, LanguageDetecter.IsJapanese ?"今天也很有精神！" : "The boy is in high spirits today as well!"),
                new Serihu(97,F.ALL,C.Mas, I.Exclamation, LanguageDetecter.IsJapanese ?"儿子的笑容仿佛能照亮整个世界" : "The boy's smile could light up the whole world."),
                new Serihu(98,F.ALL,C.Mas, I.Exclamation, LanguageDetecter.IsJapanese ?"具有超越一切的存在感" : "He has the power to rise above everything."),
                new Serihu(99,F.ALL,C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"顽固地封闭着自我" : "He is fully intent on closing out his mind."),
                new Serihu(100,F.ALL,C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"想剥下儿子的壳，可是太硬了，剥不开" : "He tries to break free from his shell, but cannot completely."),
                new Serihu(101,F.ALL,C.Fuj, I.Exclamation, LanguageDetecter.IsJapanese ?"好像不太希望你理他，想一个人静一静" : "Looks like he got used to being by himself."),
                new Serihu(102,F.ALL,C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"说实话，现在的儿子非常朴素" : "To tell you the truth, the boy is a real bore."),
                new Serihu(103,F.ALL,C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"一个人很寂寞" : "Walking by yourself can be lonely."),
                new Serihu(104,F.ALL,C.Jim, I.Exclamation, LanguageDetecter.IsJapanese ?"不想引人注目，也不想没人理会，麻烦的年纪" : "He is shy, but on the other hand he's not at the age where he wants to be left alone."),
                //きてるくんの本当の姿

                new Serihu(endingSerihuId++,F.Endi,C.Tai, I.None, LanguageDetecter.IsJapanese ?"那是儿子本该有的模样" : "The shape the boy should have is there."),
                new Serihu(endingSerihuId++,F.Endi,C.Tai, I.None, LanguageDetecter.IsJapanese ?"将一切照亮的太阳人！" : "He's a human that wants to shine on everything!"),
                new Serihu(endingSerihuId++,F.Endi,C.Tai, I.None, LanguageDetecter.IsJapanese ?"感到强大的力量，儿子一定能创造出理想的世界" : "The boy that feels unimaginable power can make the ideal world."),
                new Serihu(endingSerihuId++,F.Endi,C.Tai, I.None, LanguageDetecter.IsJapanese ?"是残像。" : "It's an impression."),
                new Serihu(endingSerihuId++,F.Endi,C.Tai, I.None, LanguageDetecter.IsJapanese ?"正如其名，长得就像太阳" : "And just like that he fulfills the role of the sun."),
                new Serihu(endingSerihuId++,F.Endi,C.Bun, I.None, LanguageDetecter.IsJapanese ?"擅长连珠炮" : "He is the proud owner of a motor mouth."),
                new Serihu(endingSerihuId++,F.Endi,C.Bun, I.None, LanguageDetecter.IsJapanese ?"乐观，却缺乏勇气" : "He has positivity but not enough courage."),
                new Serihu(endingSerihuId++,F.Endi,C.Bun, I.None, LanguageDetecter.IsJapanese ?"好像很容易放弃" : "He looks like he could give up everything at once."),
                new Serihu(endingSerihuId++,F.Endi,C.Bun, I.None, LanguageDetecter.IsJapanese ?"他活得很努力，这是真的" : "There is no question he puts in his full strength every time."),
                new Serihu(endingSerihuId++,F.Endi,C.Hed, I.None, LanguageDetecter.IsJapanese ?"一团模糊" : "Ah, what a mess."),
                new Serihu(endingSerihuId++,F.Endi,C.Hed, I.None, LanguageDetecter.IsJapanese ?"没有确切的形状" : "He can no longer hold his shape."),
                new Serihu(endingSerihuId++,F.Endi,C.Hed, I.None, LanguageDetecter.IsJapanese ?"他努力地活着，而这就是结果" : "He lived by his own rules, and this is the result."),
                new Serihu(endingSerihuId++,F.Endi,C.Hed, I.None, LanguageDetecter.IsJapanese ?"和理想完全不同。可儿子活着，这就够了。" : "The complete opposite of ideal, but at least he's alive and kicking."),
                new Serihu(endingSerihuId++,F.Endi,C.Hed, I.None, LanguageDetecter.IsJapanese ?"你要对融化成这样的儿子说什么呢？" : "Should we point out  the boy is melty mess?"),
                new Serihu(endingSerihuId++,F.Endi,C.Sat, I.None, LanguageDetecter.IsJapanese ?"世间残酷" : "This world is uncertain."),
                new Serihu(endingSerihuId++,F.Endi,C.Sat, I.None, LanguageDetecter.IsJapanese ?"儿子领悟了世上没有救赎" : "He realizes there is just no saving this world."),
                new Serihu(endingSerihuId++,F.Endi,C.Sat, I.None, LanguageDetecter.IsJapanese ?"儿子到达了无我境界。听不到我们的话。" : "The boy is having an out of body experience. There's no reaching him."),
                new Serihu(endingSerihuId++,F.Endi,C.Sat, I.None, LanguageDetecter.IsJapanese ?"某种意义上，这也是神该有的模样。" : "In a sense it is the proper place for a god."),
                new Serihu(endingSerihuId++,F.Endi,C.Sat, I.None, LanguageDetecter.IsJapanese ?"怎么摇晃都一动不动。" : "Even if you try to shake him he won't budge."),
                new Serihu(endingSerihuId++,F.Endi,C.Fut, I.None, LanguageDetecter.IsJapanese ?"听着音乐，陷入了感慨之中" : "He's wrapped up in his headphones listening to the music."),
                new Serihu(endingSerihuId++,F.Endi,C.Fut, I.None, LanguageDetecter.IsJapanese ?"他的人生还算认真，也还算胡闹。" : "He lived his life between obedience and rebellion."),
                new Serihu(endingSerihuId++,F.Endi,C.Fut, I.None, LanguageDetecter.IsJapanese ?"过普通人的生活，这就是他的人生。" : "He strives for a normal human life."),
                new Serihu(endingSerihuId++,F.Endi,C.Fut, I.None, LanguageDetecter.IsJapanese ?"他混在人群之中，感觉下一秒就会不见踪影。" : "In the blink of an eye he disappears into the crowd."),
                new Serihu(endingSerihuId++,F.Endi,C.Fut, I.None, LanguageDetecter.IsJapanese ?"普通地活，普通地死，他的个性，这样最合适。" : "To live and die as a normal human is the best way to exist."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Tai, I.None, LanguageDetecter.IsJapanese ?"被水与绿意覆盖的富饶行星。" : "A planet overrun with water and vegetation."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Tai, I.None, LanguageDetecter.IsJapanese ?"沐浴着太阳的光芒，每个人都生机盎然。" : "Everyone is bathing in the beautiful sunlight."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Tai, I.None, LanguageDetecter.IsJapanese ?"这个行星的天上总是挂着彩虹。" : "There's always rainbows dancing on this planet."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Tai, I.None, LanguageDetecter.IsJapanese ?"没有任何难题的和平世界。" : "A world with complete peace and freedom."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Tai, I.None, LanguageDetecter.IsJapanese ?"儿子好像也很喜欢这颗行星" : "He likes this planet."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Bun, I.None, LanguageDetecter.IsJapanese ?"行星上挤满了生物" : "The planet's surface is jam-packed with animals."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Bun, I.None, LanguageDetecter.IsJapanese ?"非常热闹，或者说，很吵闹" : "It's certainly full of life, but way too noisy to be honest."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Bun, I.None, LanguageDetecter.IsJapanese ?"所有的生物都是一个模样。" : "Every life form looks the same here."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Bun, I.None, LanguageDetecter.IsJapanese ?"每一个看起来都很开心，也看起来都很不自在。" : "Looks like everyone is having fun, but overcrowding is a problem."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Bun, I.None, LanguageDetecter.IsJapanese ?"儿子觉得这个行星最让他心情平静。" : "The boy appears to be settling down on this planet."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Hed, I.None, LanguageDetecter.IsJapanese ?"生物只能住在造好的船上" : "The only place for life to live is on the ship that was built."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Hed, I.None, LanguageDetecter.IsJapanese ?"还有乌贼一样的怪物自由地生活着" : "Only a squid monster lives freely here."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Hed, I.None, LanguageDetecter.IsJapanese ?"也许他也曾经想过造个普通的行星" : "Perhaps there was a time where an honest planet was made but this is uncertain."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Hed, I.None, LanguageDetecter.IsJapanese ?"会喷射猛毒气体，很危险" : "There are poison gasses blowing around."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Hed, I.None, LanguageDetecter.IsJapanese ?"儿子好像觉得这个行星很好" : "The boy thinks this planet is also good."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Sat, I.None, LanguageDetecter.IsJapanese ?"这真的是行星吗？" : "Is this a planet already?"),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Sat, I.None, LanguageDetecter.IsJapanese ?"行星本身是不是生物都说不好" : "Is that life on the planet, or something else?"),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Sat, I.None, LanguageDetecter.IsJapanese ?"好像能对上视线，又好像不能交流" : "Our eyes meet but It seems we can't understand each other."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Sat, I.None, LanguageDetecter.IsJapanese ?"行星被坚硬岩石覆盖" : "The planet is covered with solid stones."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Sat, I.None, LanguageDetecter.IsJapanese ?"儿子不知道对这颗行星作何感想" : "How is the boy feeling about this planet?"),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Fut, I.None, LanguageDetecter.IsJapanese ?"和你住的行星一模一样" : "It's just like the planet you live on!"),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Fut, I.None, LanguageDetecter.IsJapanese ?"被水泥覆盖，绿意很少的行星" : "The planet is covered in concrete with a sprinkling of trees and grass."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Fut, I.None, LanguageDetecter.IsJapanese ?"生物好像都很忙碌" : "All the life on the planet seems to be very busy."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Fut, I.None, LanguageDetecter.IsJapanese ?"四方形的建筑物整齐排列着" : "There are many square buildings all lined up."),
                new Serihu(endingSerihuId++,F.EndiWakusei,C.Fut, I.None, LanguageDetecter.IsJapanese ?"儿子认为自己只能活在这个行星上" : "This is the only place where the boy can belong."),
            };




        }

        /// <summary>
        /// Returns one entry, chosen at random, whose flags include every bit of both arguments. If
        /// none matches, it returns a fallback entry. Passing several bits at once narrows the
        /// result to entries carrying all of them; passing F.ALL therefore matches only entries
        /// that list all five ordinary locations.
        /// </summary>
        public Serihu Get(F field, C character)
        {
            // The match test is a bitwise subset check on both flag sets. For entry 94
            // (Home|Park|Swee = 7), asking for Park gives 7 & 2 = 2, which equals 2, so it
            // matches; asking for Shri gives 7 & 8 = 0, so it does not. For entry 1 (Tam|Tsu|Mas =
            // 13), asking for Mas gives 13 & 8 = 8, a match. A zero argument matches every entry,
            // because x & 0 is always 0. Sorting by a new Guid per element puts the matches in
            // random order on every call, and FirstOrDefault takes the first one or gives null
            // when nothing matched.
            var serihu = serihuList.Where(s => (s.Fields & field) == field)
                .Where(s => (s.Characters & character) == character)
                .OrderBy(n => Guid.NewGuid())
                .FirstOrDefault();

            // This branch is reached for combinations that no entry covers. For example
            // Get(F.Endi, C.Tam) finds nothing, because the Endi entries list only Tai through Fut
            // and the ALL entries leave out the Endi bit.
            if(serihu == null)
            {
                // Only a warning is logged, because the caller still receives a usable entry
                // below.
                MyLogger.LogWarning("Serihu Not found.");
                // A new fallback is built on every miss. Its id of -1 lies outside both id ranges,
                // so callers can tell it apart from a table entry, and its text is the same as
                // entry 2's.
                return new Serihu(-1, F.ALL, C.ALL, I.Exclamation,LanguageDetecter.IsJapanese ?"好像希望你再摸摸他" : "Looks like he wants to be pet more. " );
            }

            return serihu;
        }

        /// <summary>
        /// Maps the game's Fields values onto the location bits. Only the five ordinary locations
        /// have cases, so Endi and EndiWakusei can never come out of this method and must be passed
        /// to Get directly.
        /// </summary>
        public F Convert(Fields f)
        {
            // Each case returns a single bit, so the result can go straight into Get as an exact
            // one-location request.
            switch(f){
            case Fields.Home:
                return SerihuDictionary.F.Home;
            case Fields.Park:
                return SerihuDictionary.F.Park;
            // The source name Sweets maps to the shorter bit name Swee; likewise Shrine maps to
            // Shri below.
            case Fields.Sweets:
                return SerihuDictionary.F.Swee;
            case Fields.Shrine:
                return SerihuDictionary.F.Shri;
            case Fields.Neon:
                return SerihuDictionary.F.Neon;
            // Any other value is logged as an error but still mapped to Home, so the caller always
            // gets a valid location and Get keeps working.
            default:
                MyLogger.LogError("Unknown field type. " + f.ToString());
                // Falling back to Home means an unknown field draws from the Home entries and the
                // ALL entries.
                return SerihuDictionary.F.Home;
            }
        }

        /// <summary>
        /// Maps the game's CharacterId values onto the character bits, one case for each of the
        /// eleven bits in C, so the Tai through Fut results lead Get to the id-1000 block when
        /// paired with Endi or EndiWakusei.
        /// </summary>
        public C Convert(CharacterId c){
            switch(c){
                // Each case yields exactly one bit, matching how Get expects a single character.
                case CharacterId.c11_Tamago:
                    return SerihuDictionary.C.Tam;
                case CharacterId.c21_Himawari:
                    return SerihuDictionary.C.Him;
                case CharacterId.c22_Tsukushi:
                    return SerihuDictionary.C.Tsu;
                case CharacterId.c31_Masaru:
                    return SerihuDictionary.C.Mas;
                case CharacterId.c32_Jimmy:
                    return SerihuDictionary.C.Jim;
                case CharacterId.c33_Fujitsubo:
                    return SerihuDictionary.C.Fuj;
                // The c4x ids map to the five characters that ALL leaves out, so pairing them with
                // an ordinary location in Get matches only the entries that list those bits
                // explicitly.
                case CharacterId.c41_Taiyo:
                    return SerihuDictionary.C.Tai;
                case CharacterId.c42_Bunbun:
                    return SerihuDictionary.C.Bun;
                case CharacterId.c43_Hedoro:
                    return SerihuDictionary.C.Hed;
                case CharacterId.c44_Satori:
                    return SerihuDictionary.C.Sat;
                case CharacterId.c45_Futsuu:
                    return SerihuDictionary.C.Fut;
                // An unknown id is logged as an error and treated as Tam, so Get still receives a
                // defined single bit.
                default:
                    MyLogger.LogError("Unknown character type. " + c.ToString());
                    // With Tam as the fallback character, Get returns Tam's lines or the ALL lines
                    // for ordinary locations.
                    return SerihuDictionary.C.Tam;
            }
        }

        /// <summary>
        /// Turns an icon into the string returned for it. Four of the five icon values have their
        /// own case.
        /// </summary>
        public string GetTriggerName(I icon){
            switch(icon){
                // Each returned string is spelled exactly like its enum member, so a caller that
                // matches on these names must use the same spelling.
                case I.Dot:
                    return "Dot";
                case I.Exclamation:
                    return "Exclamation";
                case I.Heart:
                    return "Heart";
                case I.Question:
                    return "Question";
                default:
                    MyLogger.LogError("Unknown icon type. " + icon.ToString());
                    // Returning "Dot" keeps callers supplied with a name even for icons that have
                    // no case.
                    return "Dot";
            }
        }

        /// <summary>
        /// One table entry. Its properties have private setters, so after construction only code
        /// inside this class can change them, and the table built in InitDictionary is fixed for
        /// outside callers.
        /// </summary>
        public class Serihu
        {
            /// <summary>
            /// Stores its arguments as given without checks. An entry whose location or character
            /// mask is zero matches only a Get request that is also zero for that mask, because x
            /// &amp; 0 equals x only when x is 0.
            /// </summary>
            public Serihu(int id, F field, C chara,I icon ,string text)
            {
                // Id is stored without any uniqueness check; the table relies on the literal
                // numbers and the counter in InitDictionary to keep ids apart.
                Id = id;
                // The location mask is stored as one combined value. The constructor takes a
                // single F, so all the bits must be OR-ed together before the call.
                Fields = field;
                Characters = chara;
                // Icon is a single value, not a mask, so each entry shows exactly one icon kind.
                Icon = icon;
                // The text is already resolved to one language when the entry is built; the entry
                // keeps no other string.
                Text = text;
            }

            /// <summary>
            /// Ordinary entries use ids 1 to 104 and the ending block counts up from 1000; Get's
            /// fallback uses -1.
            /// </summary>
            public int Id { get; private set;}
            /// <summary>
            /// May hold several location bits. Get keeps an entry only when every requested bit is
            /// present here.
            /// </summary>
            public F Fields { get; private set;}
            /// <summary>
            /// May hold several character bits, tested in Get the same way as Fields.
            /// </summary>
            public C Characters { get; private set;}
            /// <summary>
            /// Passed to GetTriggerName by callers that want the icon's name.
            /// </summary>
            public I Icon { get; private set;}
            /// <summary>
            /// Holds whichever of the two strings InitDictionary chose for this entry.
            /// </summary>
            public string Text { get; private set;}

            /// <summary>
            /// A readable dump of all five properties, used for logging and debugging output.
            /// </summary>
            public override string ToString()
            {
                // Because F and C carry the Flags attribute, a multi-bit value prints as its
                // member names joined by commas. For example entry 94 prints Fields=Home, Park,
                // Swee, while a mask equal to ALL prints simply ALL, since that named value
                // matches it exactly.
                return $"[Serihu: Id={Id}, Fields={Fields}, Characters={Characters}, Icon={Icon}, Text={Text}]";
            }
        }
    }
}
