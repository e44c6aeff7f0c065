/*
 * Fifty-four skill kinds with implicit values, from NoSkill at 0 to ChangeWarlordSkill at 53;
 * NoSkill is the default.
 */
namespace NewAssets.Scripts.DataClasses {
    
    public enum SkillType {
        
        NoSkill,
        
        Attack,
        
        Damage,
        
        Vampiric,
        
        StealAttack,
        
        Pierce,
        
        Bleeding,
        
        SplashAttack,
        
        Heal,
        
        Regen,
        
        Weakness,
        
        BuffHealth,
        
        BuffAttack,
        
        Sleep,
        
        Stun,
        
        Poison,
        
        Silence,
        
        AddSkill,
        
        /// <summary>
        /// AddSkill and its temporary form are adjacent, at 17 and 18.
        /// </summary>
        AddSkillTemporary,
        
        AddWarlordSkill,
        
        SwapAttack,
        
        SwapHealth,

        Immune,

        Summon,
        
        SummonRune,
        
        Transform,
        
        InstantKill,
        
        ChainAttack,
        
        Block,
        
        ExtraAttack,
        
        DivineShield,

        Purify,
        
        SetAttack,
        
        SetHealth,
        
        /// <summary>
        /// The temporary pair sits right after SetAttack and SetHealth, at 34 and 35.
        /// </summary>
        SetAttackTemp,

        SetHealthTemp,
        
        HealToMax,
        
        Return,
        
        AttackBlockedPerk,
        
        EvadeMelee,
        
        EvadeRanged,
        
        SwapStats,
        
        Reborn,
        
        StealSkills,
        
        /// <summary>
        /// KillStealAttack through KillStealHpFromAttack form one contiguous run of seven values,
        /// 44 to 50.
        /// </summary>
        KillStealAttack,
        
        KillStealHealth,
        
        KillStealStats,
        
        KillStealSkills,
        
        KillStealAll,
        
        KillStealAttackFromHp,
        
        KillStealHpFromAttack,
        
        Cleanse,
        
        ShuffleHand,
        
        /// <summary>
        /// As the last member, anything added after it leaves all earlier numbers unchanged.
        /// </summary>
        ChangeWarlordSkill,
    }
}
