/*
 * Stores a character's integer values per CharacterStatusType, creating a 0 entry for any type the
 * first time it is read or written. The operators, Correct, the average and all-values checks and
 * GetParamText each walk every enum value, so unset types take part as 0. The operators return new
 * instances, while Correct changes the receiver.
 */
using System;
using System.Collections.Generic;

namespace naichilab
{
    public class CharacterStatus : ICharacterStatus
    {
        private Dictionary<int, int> values = new Dictionary<int, int>();

        public CharacterStatus()
        {
        }

        /// <summary>
        /// Lets the dictionary indexing below run without a KeyNotFoundException; an existing entry
        /// is left alone.
        /// </summary>
        void AddRecordIfNotExist(CharacterStatusType t)
        {
            if (!values.ContainsKey((int)t))
            {
                values.Add((int)t, 0);
            }
        }

        public void SetValue(CharacterStatusType t, int value)
        {
            AddRecordIfNotExist(t);
            values[(int)t] = value;
        }

        /// <summary>
        /// Even a read adds the 0 entry, so an unset type behaves exactly like one set to 0.
        /// </summary>
        public int GetValue(CharacterStatusType t)
        {
            AddRecordIfNotExist(t);
            return values[(int)t];
        }

        /// <summary>
        /// A missing type starts from 0, so AddValue(t, 3) on a fresh instance leaves 3.
        /// </summary>
        public void AddValue(CharacterStatusType t, int addValue)
        {
            SetValue(t, GetValue(t) + addValue);
        }

        public static CharacterStatus operator +(CharacterStatus a, CharacterStatus b)
        {
            var newStatus = new CharacterStatus();
            foreach( CharacterStatusType type in Enum.GetValues(typeof(CharacterStatusType)) ){
                newStatus.SetValue( type, a.GetValue(type) + b.GetValue(type) );
            }
            return newStatus;
        }

        /// <summary>
        /// Subtracts b from a for each type with no clamping, e.g. a Sunao of 5 minus a Sunao of 7
        /// gives -2.
        /// </summary>
        public static CharacterStatus operator -(CharacterStatus a, CharacterStatus b)
        {
            var newStatus = new CharacterStatus();
            foreach (CharacterStatusType type in Enum.GetValues(typeof(CharacterStatusType)))
            {
                newStatus.SetValue(type, a.GetValue(type) - b.GetValue(type));
            }
            return newStatus;
        }

        /// <summary>
        /// Clamps every type in place to minimum..maximum inclusive; with 1 and 4, a 0 becomes 1
        /// and a 9 becomes 4.
        /// </summary>
        public void Correct(int minimum, int maximum)
        {
            foreach (CharacterStatusType type in Enum.GetValues(typeof(CharacterStatusType)))
            {
                int currentValue = GetValue(type);
                if (currentValue < minimum)
                {
                    SetValue(type, minimum);
                }
                if (currentValue > maximum)
                {
                    SetValue(type, maximum);
                }
            }
        }

        public bool AverageIsAbove(int threshold)
        {
            return Average > threshold;
        }

        public bool AverageLowerThan(int threshold)
        {
            return Average < threshold;
        }

        /// <summary>
        /// Unset types count as 0, and the float cast keeps the fraction, so with five enum values
        /// a sum of 12 gives 2.4 rather than 2.
        /// </summary>
        float Average
        {
            get
            {
                int sum = 0;
                foreach (CharacterStatusType type in Enum.GetValues(typeof(CharacterStatusType)))
                {
                    sum += GetValue(type);
                }

                return (float)sum / Enum.GetValues(typeof(CharacterStatusType)).Length;
            }
        }

        /// <summary>
        /// Returns false at the first value below threshold; a value equal to threshold passes.
        /// </summary>
        public bool AllGraterEqualsTo(int threshold)
        {
            foreach (CharacterStatusType type in Enum.GetValues(typeof(CharacterStatusType)))
            {
                if (GetValue(type) < threshold)
                {
                    return false;
                }
            }
            return true;
        }

        public bool AllLowerEqualsTo(int threshold)
        {
            foreach (CharacterStatusType type in Enum.GetValues(typeof(CharacterStatusType)))
            {
                if (GetValue(type) > threshold)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a new instance on every access, so callers may change it freely.
        /// </summary>
        public static CharacterStatus InitialStatus
        {
            get
            {
                CharacterStatus st = new CharacterStatus();
                st.SetValue(CharacterStatusType.Kappatsu, 2);
                st.SetValue(CharacterStatusType.Osyaberi, 2);
                st.SetValue(CharacterStatusType.Positive, 2);
                st.SetValue(CharacterStatusType.Sunao, 2);
                st.SetValue(CharacterStatusType.Unique, 2);
                return st;
            }
        }

        /// <summary>
        /// Joins only the non-zero values, each as name plus signed number, with a full-width space
        /// between them. Positives get an explicit "+", and negatives keep the "-" from ToString.
        /// Kappatsu 3 and Sunao -1 give the two names followed by +3 and -1; all zeros give an
        /// empty string.
        /// </summary>
        public string GetParamText()
        {
            string text = string.Empty;
            foreach (CharacterStatusType type in Enum.GetValues(typeof(CharacterStatusType)))
            {
                var typeName = CharacterUtil.GetStatusName(type);

                var paramValue = GetValue(type);
                var sign = (paramValue > 0) ? "+" : string.Empty;

                if (paramValue != 0)
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        text += "　";
                    }
                    text += typeName + sign + paramValue.ToString();
                }
            }

            return text;
        }
    }
}
