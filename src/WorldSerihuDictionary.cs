/*
 * Holds the ordered list of world lines and decides which one may be shown next. Awake builds the
 * list, numbering entries from 1 upward with ++i and giving each an event-play threshold and a
 * text chosen by LanguageDetecter. GetNextWorldSerihu reads the saved last line number and event
 * play count and returns the text of the next eligible line. It holds back the final line until
 * both the character and event collections are complete. GetAllSerihu exposes the whole list for
 * display.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace naichilab
{

    public class WorldSerihuDictionary : MonoBehaviour
    {
        /// <summary>
        /// One entry: its sequence number, the event play count needed before it unlocks, and its
        /// text lines.
        /// </summary>
        public class WorldSerihu
        {
            public WorldSerihu(int no, int numOfEvent, List<string> textList)
            {
                this.No = no;
                this.NumOfEvent = numOfEvent;
                this.TextList = textList;
            }

            public int No { get; private set; }
            public int NumOfEvent { get; private set; }
            public IEnumerable<string> TextList { get; private set; }

            /// <returns>
            /// A <see cref="System.String"/> that represents the current <see cref="naichilab.WorldSerihuDictionary.WorldSerihu"/>.
            /// </returns>
            public override string ToString()
            {
                return string.Format("[WprldSerihu: No={0}, NumOfEvent={1}, Text={2}]", No, NumOfEvent, string.Join(Environment.NewLine, TextList.ToArray()));
            }
        }

        /// <summary>
        /// InitDictionary fills this list in ascending No order.
        /// </summary>
        private List<WorldSerihu> serihuList { get; set; }


        void Awake()
        {
            InitDictionary();
        }

        public void InitDictionary()
        {
            // Pre-incremented, so the first entry gets No 1 and the seventeenth gets No 17.
            var i = 0;

            // Each entry holds one string; the second constructor argument is the minimum
            // EventPlayCount, rising from 7 to 115.
            this.serihuList = new List<WorldSerihu>() {
                new WorldSerihu(++i, 7, new List<string>(){
                    LanguageDetecter.IsJapanese ? "神\n长大\n将造出行星\n管理行星" : "When a god grows up they become \nthe creator of a planet."
                }),
                new WorldSerihu(++i, 10, new List<string>(){
                    LanguageDetecter.IsJapanese ? "根据\n神的性格\n行星的\n颜色、形状\n多姿多彩" : "The planet changes according to\nthe god's character."
                }),
                new WorldSerihu(++i, 17, new List<string>(){
                    LanguageDetecter.IsJapanese ? "每个神\n受到几乎相同的教育\n长大后\n性格也几乎相同" : "Each god is raised with\t\t\t\t\t\nthe same education and\nraises similar planets."
                }),
                new WorldSerihu(++i, 25, new List<string>(){
                    LanguageDetecter.IsJapanese ? "完成的\n行星\n也是大同小异" : "And as a result all the planets\nend up the same."
                }),
                new WorldSerihu(++i, 31, new List<string>(){
                    LanguageDetecter.IsJapanese ? "儿子的父亲\n不喜欢\n这样的教育" : "The boy's father despises\nthis education."
                }),
                new WorldSerihu(++i, 38, new List<string>(){
                    LanguageDetecter.IsJapanese ? "父亲打算\n将儿子的教育\n全权委任给\n身为人类的\n母亲" : "The father relies on \na human mother for \nthe boy's education."
                }),
                new WorldSerihu(++i, 45, new List<string>(){
                    LanguageDetecter.IsJapanese ? "然而\n儿子的母亲\n身体虚弱\n无法\n养育儿子" : "But, because her body is weak,\nshe cannot raise the child."
                }),
                new WorldSerihu(++i, 52, new List<string>(){
                    LanguageDetecter.IsJapanese ? "因此\n她将儿子\n托付给了\n身为人类的你" : "So, the father entrusts \nthe child to you."
                }),
                new WorldSerihu(++i, 59, new List<string>(){
                    LanguageDetecter.IsJapanese ? "你是\n这颗行星上\n出生长大的\n人类" : "You are a human born\nand raised by this planet."
                }),
                new WorldSerihu(++i, 65, new List<string>(){
                    LanguageDetecter.IsJapanese ? "他们期待着\n你能将儿子\n养育成\n太阳人" : "He expects to have the child\nraised as a sun-human."
                }),
                new WorldSerihu(++i, 73, new List<string>(){
                    LanguageDetecter.IsJapanese ? "儿子的父亲\n心目中\n理想的行星" : "The boy's father has the ideal\nplanet in his mind."
                }),
                new WorldSerihu(++i, 80, new List<string>(){
                    LanguageDetecter.IsJapanese ? "任何生命\n都能生长、活跃\n大自然丰富的行星" : "A planet covered in nature\nwhere anything can thrive."
                }),
                new WorldSerihu(++i, 87, new List<string>(){
                    LanguageDetecter.IsJapanese ? "太阳人\n可以创造\n这样的行星" : "A sun-human can make \nsuch a planet."
                }),
                new WorldSerihu(++i, 95, new List<string>(){
                    LanguageDetecter.IsJapanese ? "儿子\n成为太阳人\n父亲一定会很高兴" : "The father would be very pleased\nif his son could become \na beautiful sun-human."
                }),
                new WorldSerihu(++i, 101, new List<string>(){
                    LanguageDetecter.IsJapanese ? "可是我认为\n儿子的性格\n什么样都行" : "But, I think whatever you raise\nthe boy to be will be good. \nAs long as the boy is healthy."
                }),
                new WorldSerihu(++i, 105, new List<string>(){
                    LanguageDetecter.IsJapanese ? "毕竟那才是\n个性……..\n\n你觉得呢？" : "Because he will grow by his own\nunique character...\nWhat do you think?"
                }),
                new WorldSerihu(++i, 115, new List<string>(){
                    LanguageDetecter.IsJapanese ? "图鉴已集齐\n谢谢您\n多次游玩\n本游戏" : "You've completely completed \nthe game! \nThanks for playing! "
                }),
            };

        }


        public IEnumerable<string> GetNextWorldSerihu()
        {
            // Save data is only read here, never written, so repeated calls return the same entry
            // until the saved number or play count changes.
            var doneNo = GameManager.Instance.SaveData.WorldSerihuLastNumber;
            var eventCount = GameManager.Instance.SaveData.EventPlayCount;
            // Picks the lowest-numbered entry past the last one done whose threshold is met.
            // Example: doneNo 3 with 30 plays gives No 4 (threshold 25). With 24 plays no entry
            // qualifies and null is returned, even though later entries exist.
            var nextSerihu = serihuList
                .Where(s => s.No > doneNo)
                .Where(s => s.NumOfEvent <= eventCount)
                .OrderBy(s => s.No)
                .FirstOrDefault();

            MyLogger.Log("DoneWorldSerihuNo={0}, EventDone={1}, NextSerihu={2}", doneNo, eventCount, nextSerihu);

            // When the picked entry is the highest-numbered one (No 17), its text is returned only
            // if every character is found and every enabled event is complete. Otherwise null is
            // returned, so the final line waits even after its threshold is met.
            if (nextSerihu != null)
            {
                // 最後の台詞なら
                if (nextSerihu.No == GetAllSerihu().Max(s => s.No))
                {
                    // 図鑑ん全部問うり
                    if (this.IsCompleteZukanChara() && this.IsCompleteZukanEvent())
                    {
                        return nextSerihu.TextList;
                    }
                }
                else
                {
                    // 最後以外
                    return nextSerihu.TextList;
                }
            }

            return null;
        }

        public IEnumerable<WorldSerihu> GetAllSerihu()
        {
            return this.serihuList;
        }

        /// <summary>
        /// Counts how many CharacterId values the save data marks as found and compares that with
        /// the number of values; an enum with no values gives 0 == 0 and so true.
        /// </summary>
        public bool IsCompleteZukanChara()
        {
            var count = 0;
            var countmax = 0;

            foreach (CharacterId cid in System.Enum.GetValues(typeof(CharacterId)))
            {
                if (GameManager.Instance.SaveData.CharacterFound(cid))
                {
                    count++;
                }
                countmax++;
            }

            return (count == countmax);
        }

        /// <summary>
        /// Each enabled event adds 3 to the maximum and its CompleteValue to the count, and
        /// disabled events are skipped. Example: two enabled events with values 3 and 2 give 5
        /// against 6, so the result is false.
        /// </summary>
        public bool IsCompleteZukanEvent()
        {
            var count = 0;
            var countmax = 0;

            foreach (var ev in GameManager.Instance.EventDictionary.AllEvents)
            {
                if (!ev.Enabled)
                {
                    continue;
                }

                countmax += 3;
                count += GameManager.Instance.SaveData.DoneEvent(ev.EventID).CompleteValue;
            }

            return (count == countmax);
        }
    }
}
