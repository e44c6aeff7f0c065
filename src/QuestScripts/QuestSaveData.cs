/*
 * Carries one quest's saved state in two shapes that hold the same seven values. QuestSaveData
 * uses plain int and bool properties, and QuestSaveDataObscured uses ObscuredInt and ObscuredBool
 * in their place. Each class converts to the other through a To... method, and the implicit
 * operators wrap those methods so either type can be assigned where the other is expected, with
 * null passing through as null. The int and bool assignments inside the converters rely on
 * implicit conversions between those types and their obscured counterparts.
 */
using System;
using System.Collections.Generic;
using NewAssets.Scripts.DataClasses.LevelReward;
using NortetiaClient;

namespace QuestScripts
{
    [Serializable]
    public class QuestSaveData
    {
        public QuestSaveData() { }

        #region obscured vars

        public int id { get; set; }
        public int progress { get; set; }
        public DateTime startTime { get; set; }
        public bool isStarted { get; set; }
        public bool isCollected { get; set; }
        public int eventId { get; set; }
        public List<SaveData> rewards { get; set; }

        #endregion

        /// <summary>
        /// Copies field by field, but rewards is assigned by reference, so the returned object
        /// shares the same list instance with this one.
        /// </summary>
        public QuestSaveDataObscured ToQuestSaveDataObscured()
        {
            return new QuestSaveDataObscured
            {
                id = id,
                progress = progress,
                startTime = startTime,
                isStarted = isStarted,
                isCollected = isCollected,
                eventId = eventId,
                rewards = rewards
            };
        }

        public static implicit operator QuestSaveDataObscured(QuestSaveData value)
        {
            // A null source gives null instead of a NullReferenceException from the method call.
            return value == null ? null : value.ToQuestSaveDataObscured();
        }
    }

    public class QuestSaveDataObscured
    {
        /// <summary>
        /// id starts at -1 and both flags at false; eventId and rewards are not set here, so
        /// rewards stays null.
        /// </summary>
        public QuestSaveDataObscured()
        {
            id = -1;
            progress = 0;
            startTime = DateTime.MinValue;
            isStarted = false;
            isCollected = false;
        }

        public QuestSaveDataObscured(int id)
        {
            this.id = id;
            progress = 0;
            startTime = DateTime.MinValue;
            isStarted = false;
            isCollected = false;
        }

        public QuestSaveDataObscured(int id, int progress)
        {
            this.id = id;
            this.progress = progress;
            startTime = DateTime.MinValue;
            isStarted = false;
            isCollected = false;
        }

        #region obscured vars

        public ObscuredInt id { get; set; }
        public ObscuredInt progress { get; set; }
        public DateTime startTime { get; set; }
        public ObscuredBool isStarted { get; set; }
        public ObscuredBool isCollected { get; set; }
        public ObscuredInt eventId { get; set; }
        public List<SaveData> rewards { get; set; }

        #endregion

        /// <summary>
        /// ConvertAll builds a new list that holds the same reward elements, so adding or removing
        /// rewards on one side does not change the other. Null rewards stay null.
        /// </summary>
        public QuestSaveData ToQuestSaveData()
        {
            return new QuestSaveData
            {
                id = id,
                progress = progress,
                startTime = startTime,
                isStarted = isStarted,
                isCollected = isCollected,
                eventId = eventId,
                rewards = rewards == null ? null : rewards.ConvertAll(r => r)
            };
        }

        public override string ToString()
        {
            // Prints id, progress, startTime and the two flags only; eventId and rewards are left
            // out.
            return "QuestSaveData{" +
                   "id = " + id +
                   " progress = " + progress +
                   " startTime = " + startTime +
                   " isStarted = " + isStarted +
                   " isCollected = " + isCollected +
                   " }";
        }

        public static implicit operator QuestSaveData(QuestSaveDataObscured value)
        {
            return value == null ? null : value.ToQuestSaveData();
        }
    }
}
