using System;
using System.Collections.Generic;
using UnityEngine;

namespace naichilab
{
    /// <summary>
    /// One event with its texts in both languages and the status change of each of its two choices.
    /// </summary>
    public class EventScriptableObject : ScriptableObject
    {
        /// <summary>
        /// One status change of a choice.
        /// </summary>
        [Serializable]
        public class StatusChange
        {
            public CharacterStatusType Type;
            public int Value;
        }

        [SerializeField]
        private int eventID;

        [SerializeField]
        private bool enabled = true;

        [SerializeField]
        private Fields field;

        [SerializeField]
        private string title;

        [SerializeField]
        private string titleEN;

        [SerializeField]
        private string message;

        [SerializeField]
        private string messageEN;

        [SerializeField]
        private string selectionA;

        [SerializeField]
        private string selectionB;

        [SerializeField]
        private string selectionA_EN;

        [SerializeField]
        private string selectionB_EN;

        [SerializeField]
        private Sprite thumbnail;

        [SerializeField]
        private List<StatusChange> statusA = new List<StatusChange>();

        [SerializeField]
        private List<StatusChange> statusB = new List<StatusChange>();

        public int EventID { get { return this.eventID; } }
        public bool Enabled { get { return this.enabled; } }
        public Fields Field { get { return this.field; } }
        public string Title { get { return this.title; } }
        public string TitleEN { get { return this.titleEN; } }
        public string Message { get { return this.message; } }
        public string MessageEN { get { return this.messageEN; } }
        public string SelectionA { get { return this.selectionA; } }
        public string SelectionB { get { return this.selectionB; } }
        public string SelectionA_EN { get { return this.selectionA_EN; } }
        public string SelectionB_EN { get { return this.selectionB_EN; } }
        public Sprite Thumbnail { get { return this.thumbnail; } }

        public CharacterStatus GetStatusA()
        {
            return ToStatus(this.statusA);
        }

        public CharacterStatus GetStatusB()
        {
            return ToStatus(this.statusB);
        }

        private static CharacterStatus ToStatus(List<StatusChange> changes)
        {
            var status = new CharacterStatus();
            foreach (var change in changes)
            {
                status.AddValue(change.Type, change.Value);
            }
            return status;
        }
    }
}
