/*
 * Plain data classes for a dice-based sequence: its starting state, a roll with its events, a
 * chance agreement and a chance try.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;


namespace tproject.network.data
{
    public class Adv_Begin
    {
        public int gate_id;
        public int remain_roll;
        public long goldpot;

    }

    public class Adv_Roll
    {
        public int dice;
        public int dice_second;    // dice second unuse
        /// <summary>
        /// events stays null until assigned, so a roll without events cannot be iterated directly.
        /// </summary>
        public List<Adv_Event> events;

    }

    public class Adv_ChanceAgree
    {
        public int result_type;
        public int result_value;
    }

    public class Adv_ChanceTry
    {
        public int dice;
        public int remain_chance;
        public int result_gold;
    }

    public class Adv_Event
    {
        public int result_Id;
        public int hero_id;
        public int result_value_id;
        /// <summary>
        /// result_value and result_add are long, unlike the int ids beside them.
        /// </summary>
        public long result_value;
        public long result_add;
    }
}
