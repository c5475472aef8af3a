/*
 * Keeps game progress in PlayerPrefs rather than in fields: every getter reads its key anew, and
 * every setter writes and then calls PlayerPrefs.Save at once. Enums are stored by name and read
 * back through GetEnum. The character status is spread over one int key per CharacterStatusType.
 */
using System;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// The saved game in PlayerPrefs. A missing key reads as 0, false, Home, c11_Tamago or the
    /// initial status; every set is saved at once.
    /// </summary>
    public class SaveData
    {
        public int ClearCount
        {
            get { return PlayerPrefs.GetInt("ClearCount"); }
        }

        public int EventPlayCount
        {
            get { return PlayerPrefs.GetInt("EventPlayCount"); }
            set { SetInt("EventPlayCount", value); }
        }

        public int WorldSerihuLastNumber
        {
            get { return PlayerPrefs.GetInt("WorldSerihuLastNumber"); }
            set { SetInt("WorldSerihuLastNumber", value); }
        }

        public bool CharacterFound(CharacterId id)
        {
            // Only a stored 1 counts. A missing key reads as 0, and any other value also gives
            // false.
            return PlayerPrefs.GetInt("CharacterFound." + id) == 1;
        }

        public EventDoneStatus DoneEvent(int eventId)
        {
            var status = new EventDoneStatus();
            // Each flag has its own key ending in the event id; for example, event 5 reads
            // DoneEvent.5, DoneSelectionA.5 and DoneSelectionB.5.
            status.DoneEvent = PlayerPrefs.GetInt("DoneEvent." + eventId) == 1;
            status.DoneSelectionA = PlayerPrefs.GetInt("DoneSelectionA." + eventId) == 1;
            status.DoneSelectionB = PlayerPrefs.GetInt("DoneSelectionB." + eventId) == 1;
            return status;
        }

        public Fields LastSelectedField()
        {
            return GetEnum("LastSelectedField", Fields.Home);
        }

        public CharacterId CharacterId()
        {
            return GetEnum("CharacterId", naichilab.CharacterId.c11_Tamago);
        }

        public void CharacterId(CharacterId id)
        {
            // Stored by name, which is the form GetEnum reads back.
            PlayerPrefs.SetString("CharacterId", id.ToString());
            PlayerPrefs.Save();
        }

        public CharacterStatus CharacterStatus()
        {
            var initial = naichilab.CharacterStatus.InitialStatus;
            var status = new CharacterStatus();
            foreach (CharacterStatusType type in Enum.GetValues(typeof(CharacterStatusType)))
            {
                // A missing stat key falls back to that stat's value in InitialStatus, so a save
                // without these keys gives the initial status.
                status.SetValue(type, PlayerPrefs.GetInt("CharacterStatus." + type, initial.GetValue(type)));
            }
            return status;
        }

        public void CharacterStatus(CharacterStatus status)
        {
            foreach (CharacterStatusType type in Enum.GetValues(typeof(CharacterStatusType)))
            {
                // The keys are CharacterStatus. plus the enum name, the same keys that
                // CharacterStatus() reads.
                PlayerPrefs.SetInt("CharacterStatus." + type, status.GetValue(type));
            }
            PlayerPrefs.Save();
        }

        private void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Reads an enum saved by name; a missing or unknown name gives the default.
        /// </summary>
        private T GetEnum<T>(string key, T defaultValue) where T : struct
        {
            T value;
            // IsDefined is needed because TryParse also accepts a numeric string such as "7", even
            // when it names no member.
            return Enum.TryParse(PlayerPrefs.GetString(key), out value) && Enum.IsDefined(typeof(T), value) ? value : defaultValue;
        }
    }
}
