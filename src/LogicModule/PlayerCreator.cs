/*
 * Builds battle agents from static game data: player cards, ordinary monsters, raid bosses and the
 * weakness parts that hang off a boss. Each public creator except CreateBossWeakness first calls
 * createAgent, which fills the fields shared with the card's data, and then overwrites or adds the
 * stats for its kind of agent. Every agent takes its id from one per-instance counter, so ids are
 * unique only within one PlayerCreator. The code reads the DataManager.Instance tables and
 * MainGame.instance (teams and battleParam), so these must be loaded before any creator is called.
 */
using System;
using System.Collections.Generic;

namespace LogicModule
{
    /// <summary>
    /// Player Worker
    /// </summary>
    public class PlayerCreator
    {
        /// <summary>
        /// Next id to hand out; it starts at the int default of 0.
        /// </summary>
        private int m_CurrentID;

        public PlayerCreator()
        {
        }

        private int pickNewID()
        {
            // Post-increment, so the first call returns 0, the next returns 1, and so on; an id is
            // used up even when the caller later returns null.
            return m_CurrentID++;
        }

        public Agent CreateCardAgent(SAgentInfo _info, int _teamID, int _x, int _y)
        {
            // Both overloads only unpack their info object into createCardAgent; SItemInfo
            // supplies its card id through ID.
            return createCardAgent(_info.cardID, _teamID, _info.level, _x, _y, _info.property, _info.skillInfoMap, _info.equipmentMap);
        }

        public Agent CreateCardAgent(SItemInfo _info, int _teamID, int _x, int _y)
        {
            return createCardAgent(_info.ID, _teamID, _info.level, _x, _y, _info.property, _info.skillInfoMap, _info.equipmentMap);
        }

        /// <summary>
        /// Create of monster
        /// </summary>
        /// <param name="_monsterID">Monster ID</param>
        /// <param name="_teamID">Team ID</param>
        /// <param name="_x">X-coordinate</param>
        /// <param name="_y">Y-coordinate</param>
        /// <returns>Monster</returns>
        public Agent CreateMonster(int _monsterID, int _teamID, int _x, int _y)
        {
            // Read before createAgent, since the monster's card id comes from this record.
            MonsterData _data = DataManager.Instance.MonsterData[_monsterID];
            Agent _monster = null;
            // Passing null makes createAgent allocate a plain Agent; it comes back null when the
            // card id is missing from CardData.
            createAgent(_data.CardID, _teamID, _x, _y, ref _monster);

            if(_monster == null)
            {
                return null;
            }

            //Monster data specific to the monsters written down here because it is overwritten with a card information
            _monster.size *= _data.Size;
            // These assignments replace the stats createAgent took from the card, so the monster
            // record wins wherever both define a value.
            _monster.level = _data.Level;
            _monster.maxHealth = _data.HP;
            _monster.cachedHealth = _monster.maxHealth;
            _monster.attributeValue[AttributeType.ATT_PHYSIC_DAMAGE] = _data.ATK;
            _monster.attributeValue[AttributeType.ATT_PHYSIC_DEFEND] = _data.DEF;
            _monster.attributeValue[AttributeType.ATT_MAGIC_DAMAGE] = _data.MATK;
            _monster.attributeValue[AttributeType.ATT_MAGIC_DEFEND] = _data.MDEF;
            _monster.turn = (int)_data.StartTurn;
            _monster.maxTurn = (int)_data.MaxTurn;
            // A starting HP stored on the team for this monster id takes the place of full health,
            // so a monster can start partly hurt.
            if (_monster.team.startHp.ContainsKey(_monsterID))
            {
                _monster.health = _monster.team.startHp[_monsterID];
            }
            else
            {
                _monster.health = _monster.maxHealth;
            }
            // A recorded start HP of zero or less means the monster is not created at all, and the
            // caller gets null as when the card is missing.
            if (_monster.health <= 0)
            {
                return null;
            }
            _monster.ap = 0;
            //The skill acquired
            for (int i = 0; i < _data.Skill.Length; i++)
            {
                int _skillID = _data.Skill[i];
                // Skill slots holding zero or a negative id are empty and are skipped, but the
                // slot index i still advances, which keeps the animation index below lined up.
                if (_skillID <= 0)
                {
                    continue;
                }
                // Skills with the OWNER_PASSIVE use-type bit set go to the passive list and get no
                // animation; every other skill becomes an active GameSkill.
                if ((DataManager.Instance.SkillData[_skillID].UseType & (int)eSkillUseType.OWNER_PASSIVE) > 0)
                {
                    PassiveSkill _skill = PassiveSkill.CreateNewPassiveSkill(_skillID, _monster);
                    if (_skill == null)
                    {
                        continue;
                    }
                    _monster.passiveSkill.Add(_skill);
                    continue;
                }


                CardData _card = DataManager.Instance.CardData[_data.CardID];
                GameSkill _se = GameSkill.CreateNewSkill(_skillID, _monster);
                if (_se == null)
                {
                    continue;
                }
                _monster.skill.Add(_se);
                // AnimData[0] belongs to the base attack set in createAgent, so skill slot i uses
                // entry i + 1; for example, slot 2 uses AnimData[3].
                _se.SetAnimData(DataManager.Instance.ModelData[_card.ModelID].AnimData[i + 1]);
            }

            return _monster;
        }

        /// <summary>
        /// Create of boss monster
        /// </summary>
        /// <param name="_monsterID">Monster ID</param>
        /// <param name="_teamID">Team ID</param>
        /// <param name="_x">X-coordinate</param>
        /// <param name="_y">Y-coordinate</param>
        /// <returns>Monster</returns>
        public Agent CreateBoss(int _monsterID, int _teamID, int _x, int _y)
        {
            // The RaidBoss is made first and passed by ref, so createAgent fills this object
            // rather than allocating a plain Agent.
            RaidBoss _raidBoss = new RaidBoss();
            MonsterData _data = DataManager.Instance.MonsterData[_monsterID];
            Agent _boss = _raidBoss;
            createAgent(_data.CardID, _teamID, _x, _y, ref _boss);

            // On a missing card, createAgent nulls only _boss; _raidBoss still points at the
            // unfilled object, which is why _boss is the one tested.
            if (_boss == null)
            {
                return null;
            }

            //Monster data specific to the monsters written down here because it is overwritten with a card information
            _raidBoss.size *= _data.Size;
            _raidBoss.level = _data.Level;
            _raidBoss.attributeValue[AttributeType.ATT_PHYSIC_DAMAGE] = _data.ATK;
            _raidBoss.attributeValue[AttributeType.ATT_PHYSIC_DEFEND] = _data.DEF;
            _raidBoss.attributeValue[AttributeType.ATT_MAGIC_DAMAGE] = _data.MATK;
            _raidBoss.attributeValue[AttributeType.ATT_MAGIC_DEFEND] = _data.MDEF;
            _raidBoss.maxHealth = _data.HP;
            _raidBoss.cachedHealth = _raidBoss.maxHealth;
            _raidBoss.turn = (int)_data.StartTurn;
            _raidBoss.maxTurn = (int)_data.MaxTurn;
            // Unlike CreateMonster, the boss ignores any team start HP and always begins at full
            // health.
            _raidBoss.health = _raidBoss.maxHealth;
            _raidBoss.ap = 0;
            //The skill acquired
            for (int i = 0; i < _data.Skill.Length; i++)
            {
                int _skillID = _data.Skill[i];
                if (_skillID <= 0)
                {
                    continue;
                }
                if ((DataManager.Instance.SkillData[_skillID].UseType & (int)eSkillUseType.OWNER_PASSIVE) > 0)
                {
                    PassiveSkill _skill = PassiveSkill.CreateNewPassiveSkill(_skillID, _raidBoss);
                    if (_skill == null)
                    {
                        continue;
                    }
                    _raidBoss.passiveSkill.Add(_skill);
                    continue;
                }

                CardData _card = DataManager.Instance.CardData[_data.CardID];
                GameSkill _se = GameSkill.CreateNewSkill(_skillID, _raidBoss);
                if (_se == null)
                {
                    continue;
                }
                _raidBoss.skill.Add(_se);
                _se.SetAnimData(DataManager.Instance.ModelData[_card.ModelID].AnimData[i + 1]);
            }
            // The weakness element list is a new list built from Param, so later changes to it do
            // not touch the monster data record.
            _raidBoss.weaknessElement = new List<int>(_data.Param);
            _raidBoss.weaknessCount = _data.SubParam;

            return _raidBoss;
        }

        /// <summary>
        /// Fills the fields every card-based agent shares. A null ag gets a new Agent, while a
        /// non-null ag (for example a RaidBoss) is filled in place. A card id missing from CardData
        /// sets ag to null and leaves everything else untouched.
        /// </summary>
        private void createAgent(int _cardID, int _teamID, int _x, int _y, ref Agent ag)
        {
            if (!DataManager.Instance.CardData.ContainsKey(_cardID))
            {
                ag = null;
                return;
            }

            //Let Info is a reference because it generates
            if(ag == null)
            {
               ag = new Agent();
            }
            ag.id = pickNewID();
            ag.cardId = _cardID;
            ag.teamId = _teamID;
            // Indexes the team list by team id, so the team must already exist in
            // MainGame.instance.teams.
            ag.team = MainGame.instance.teams[_teamID];
            ag.state = AgentState.DoNothing;
            CardData _data = DataManager.Instance.CardData[_cardID];
            ag.attackType = _data.Element;
            // Max AP is the card's Fury scaled by a battle parameter and truncated; Fury 100 with
            // a parameter of 1.5 gives 150.
            ag.maxAP = (int)((float)_data.Fury * MainGame.instance.battleParam[MainGame.BattleParamType.Param_MaxAp]);
            ag.size = DataManager.Instance.ModelData[_data.ModelID].ModelSize;
            ag.attackRange = _data.AttackRange;
            ag.attackSpeed = _data.AttackInterval;
            ag.posX = _x;
            ag.posY = _y;
            // Runs after posX and posY are set, since it is the step that applies the new grid
            // position.
            ag.ResetPosition();

            // Attack range picks the base attack: below 500 gets skill 0, and 500 or more gets
            // skill 1.
            if (_data.AttackRange < 500)
            {
                ag.baseSkill = GameSkill.CreateNewSkill(0, ag);
            }
            else
            {
                ag.baseSkill = GameSkill.CreateNewSkill(1, ag);
            }
            // The base attack always uses the first animation entry, which is why active skills
            // are offset by one.
            ag.baseSkill.SetAnimData(DataManager.Instance.ModelData[_data.ModelID].AnimData[0]);
        }
        
        /// <summary>
        /// Makes a one-HP part tied to a raid boss without any card lookup: card id 0, the boss's
        /// team id, and the given element stored as its attack type. The part is added to
        /// owner.weakness before it is returned, so each call adds one more entry there.
        /// </summary>
        public Agent CreateBossWeakness(RaidBoss owner, int _x, int _y, int element)
        {
            RaidBossWeakness _raidBoss = new RaidBossWeakness();
            _raidBoss.owner = owner;
            _raidBoss.id = pickNewID();
            _raidBoss.cardId = 0;
            _raidBoss.teamId = owner.teamId;
            _raidBoss.posX = _x;
            _raidBoss.posY = _y;
            _raidBoss.attackType = element;
            _raidBoss.state = AgentState.DoNothing;
            _raidBoss.maxHealth = 1;
            _raidBoss.cachedHealth = 1;
            _raidBoss.turn = 1;
            _raidBoss.maxTurn = 1;
            // Turn and AP limits are fixed values here rather than read from data.
            _raidBoss.maxAP = 100;
            _raidBoss.health = _raidBoss.maxHealth;
            _raidBoss.ap = 0;

            owner.weakness.Add(_raidBoss);

            return _raidBoss;
        }

        /// <summary>
        /// Card as create the information
        /// </summary>
        /// <param name="_cardID">Card ID</param>
        /// <param name="_teamID">Team ID</param>
        /// <param name="_level">Level</param>
        /// <param name="_x">X-axis</param>
        /// <param name="_y">Y-axis</param>
        /// <param name="property">Card attribute</param>
        /// <param name="skill">Card skill</param>
        /// <param name="_equip">The equipment</param>
        /// <returns>Card instance</returns>
        private Agent createCardAgent(int _cardID,int _teamID, int _level, int _x, int _y
            , vectorSItemAttributeInfos _property, ItemSkillInfoMap _skill, CardEquipMap _equip)
        {
            // Computes a player card's stats from four sources, added up in this order: rolled
            // item properties, equipment, the card's per-level growth, and attribute passive
            // skills. Each of the four core stats is then turned into attack, defense, crit and HP
            // through fixed weights and the battle parameters. Returns null when the card id is
            // not in CardData.
            Agent card = null;
            createAgent(_cardID, _teamID, _x, _y, ref card);
            if (card == null)
            {
                return null;
            }
            CardData _data = DataManager.Instance.CardData[_cardID];

            // Flat bonuses summed from all equipment, used in the final formulas; the four ...Add
            // values hold the core stats.
            float hpCoefficient = 0f;
            float atkCoefficient = 0f;
            float matkCoefficient = 0f;
            float defCoefficient = 0f;
            float mdefCoefficient = 0f;
            float critCoefficient = 0f;
            float dodgeCoefficient = 0f;
            float vitAdd = 0f;
            float strAdd = 0f;
            float agiAdd = 0f;
            float intAdd = 0f;
            //individual characteristics
            if (_property != null)
            {
                foreach (SItemAttributeInfo prop in _property)
                {
                    switch (prop.attrID)
                    {
                        case ((int)AttributeType.ATT_VIT):
                            // The property value is cast to int and divided by 100 with integer
                            // division, so 250 adds 2 and values below 100 add nothing.
                            vitAdd += (int)prop.attrVal / 100;
                            break;
                        case ((int)AttributeType.ATT_STR):
                            strAdd += (int)prop.attrVal / 100;
                            break;
                        case ((int)AttributeType.ATT_AGI):
                            agiAdd += (int)prop.attrVal / 100;
                            break;
                        case ((int)AttributeType.ATT_INT):
                            intAdd += (int)prop.attrVal / 100;
                            break;
                    }
                }
            }
            //Calculate the equipment of attributes
            if (_equip != null)
            {
                // Each piece adds a per-level amount times its level plus a flat base; HP 10 per
                // level at level 5 with HPBase 100 adds 150 to hpCoefficient.
                foreach (KeyValuePair<int, SCardEquipInfo> pair in _equip)
                {
                    // Every equipment id in the map must be present in EquipmentData.
                    EquipmentData edata = DataManager.Instance.EquipmentData[pair.Value.equipID];
                    hpCoefficient += (float)(edata.HP * pair.Value.equipLevel) + edata.HPBase;
                    atkCoefficient += (float)(edata.ATK * pair.Value.equipLevel) + edata.ATKBase;
                    defCoefficient += (float)(edata.DEF * pair.Value.equipLevel) + edata.DEFBase;
                    matkCoefficient += (float)(edata.MATK * pair.Value.equipLevel) + edata.MATKBase;
                    mdefCoefficient += (float)(edata.MDEF * pair.Value.equipLevel) + edata.MDEFBase;
                    // Crit and dodge do not scale with equipment level; they become percentages
                    // later when multiplied by 100.
                    critCoefficient += edata.CRT;
                    dodgeCoefficient += edata.DODGE;
                    vitAdd += edata.VIT * pair.Value.equipLevel + edata.VITBase;
                    strAdd += edata.STR * pair.Value.equipLevel + edata.STRBase;
                    agiAdd += edata.AGI * pair.Value.equipLevel + edata.AGIBase;
                    intAdd += edata.INT * pair.Value.equipLevel + edata.INTBase;

                    foreach (KeyValuePair<int, float> dic in edata.Attribute)
                    {
                        // Only extra attribute keys below 9 are used, and each lands in the
                        // attribute slot 15 positions later (key 3 goes to slot 18); larger keys
                        // are skipped.
                        if (dic.Key + 15 < 24)
                        {
                            //Because ATT_HP_RECOVER is one behind AT_HP_RECOVER_BASE.
                            //Add a story that jump off the attribute
                            switch ((AttributeType)dic.Key)
                            {
                                // The three recovery and penetration keys scale with equipment
                                // level and add a base field of the equipment; every other key
                                // adds its raw value cast to int.
                                case AttributeType.ATT_HP_RECOVER:
                                    //HP regeneration hp_recover_base taken immediately with hp_recover
                                    card.attributeValue[(AttributeType)(dic.Key + 15)] += (int)((float)dic.Value * pair.Value.equipLevel + edata.HPRecoverBase);

                                    break;

                                case AttributeType.ATT_ARMORTHROUGH:
                                    //Armorthrough ArmorThroughBase with it is taken immediately
                                    card.attributeValue[(AttributeType)(dic.Key + 15)] += (int)((float)dic.Value * pair.Value.equipLevel + edata.ArmorThroughBase);

                                    break;

                                case AttributeType.ATT_MAGICTHROUGH:
                                    //Magicthroug MagicThroughBase with it is taken immediately
                                    card.attributeValue[(AttributeType)(dic.Key + 15)] += (int)((float)dic.Value * pair.Value.equipLevel + edata.MagicThroughBase);
                                    break;
                                default:
                                    //it is taken from the one behind
                                    card.attributeValue[(AttributeType)(dic.Key + 15)] += (int)dic.Value;
                                    break;
                            }
                        }
                    }
                }
            }
            card.level = _level;
            //Acquisition of skill
            for (int i = 0; i < _data.Skill.Length; i++)
            {
                int _skillID = _data.Skill[i];
                if (_skillID <= 0)
                {
                    continue;
                }
                if(_skill != null)
                {
                    foreach (KeyValuePair<int, SItemSkillInfo> pair in _skill)
                    {
                        // An owned skill whose id has the same thousands family as the card's
                        // default replaces it; for example, card skill 12001 with owned 12003
                        // becomes 12003.
                        if (pair.Value.skillID / 1000 == (int)_skillID / 1000)
                        {
                            _skillID = pair.Value.skillID;
                            // Only the first slot takes the skill-level bonus that equipment
                            // attributes gathered above; 12003 with a bonus of 2 becomes 12005.
                            // This needs the equipment loop to run first.
                            if (i == 0 && 0 < card.attributeValue[AttributeType.ATT_SKILL_LEVEL])
                            {
                                _skillID += card.attributeValue[AttributeType.ATT_SKILL_LEVEL];
                            }
                        }
                    }
                }
                // Uses the possibly upgraded id, so the SkillData lookup and the passive test
                // apply to the owned version.
                if ((DataManager.Instance.SkillData[_skillID].UseType & (int)eSkillUseType.OWNER_PASSIVE) > 0)
                {
                    PassiveSkill _skl = PassiveSkill.CreateNewPassiveSkill(_skillID, card);
                    if(_skl == null)
                    {
                        continue;
                    }
                    card.passiveSkill.Add(_skl);
                    continue;
                }

            
                GameSkill _se = GameSkill.CreateNewSkill(_skillID, card);
                if(_se == null)
                {
                    continue;
                }
                card.skill.Add(_se);
                // Same animation offset as for monsters: slot i uses AnimData[i + 1].
                _se.SetAnimData(DataManager.Instance.ModelData[_data.ModelID].AnimData[i + 1]);
            }
            //Acquisition of aura active skills
            if (_x == 0 || (_teamID == 0 && _y == 1))
            {
                // The leader skill is added only when the position or team test above passes and
                // the card defines a positive leader skill. Adding it before the passive scan
                // below lets a leader attribute passive count toward the stats.
                if (_data.LeaderSkill > 0)
                {
                    card.passiveSkill.Add(PassiveSkill.CreateNewPassiveSkill(_data.LeaderSkill, card));
                }
            }

            //For a combat power, taken once the attribute value in
            vitAdd += _data.VITdelta * _level + _data.VIT;
            strAdd += _data.STRdelta * _level + _data.STR;
            agiAdd += _data.AGIdelta * _level + _data.AGI;
            intAdd += _data.INTdelta * _level + _data.INT;
            
            //Check the passive skill
            foreach (PassiveSkill atpskill in card.passiveSkill)
            {
                // Only attribute passives change core stats, each adding its Param1 to the stat
                // named by SubType.
                if (atpskill is AttributePassiveSkill)
                {
                    SkillData sk = DataManager.Instance.SkillData[atpskill.skillId];
                    switch (sk.SubType)
                    {
                        case (int)PassiveType.PSTYPE_VIT:
                            vitAdd += sk.Param1;
                            break;
                        case (int)PassiveType.PSTYPE_STR:
                            strAdd += sk.Param1;
                            break;
                        case (int)PassiveType.PSTYPE_AGI:
                            agiAdd += sk.Param1;
                            break;
                        case (int)PassiveType.PSTYPE_INT:
                            intAdd += sk.Param1;
                            break;
                    }
                }

            }

            // Card type picks the weights for physical attack and crit. A type that matches none
            // of the three cases leaves both slots with whatever equipment put there.
            switch (_data.Type)
            {
                //Physical damage of the target type of the simple os
                case (int)eCardType.CARD_TYPE_STRAIGHT:
                    // Assigned with =, so any value equipment attributes put in this slot earlier
                    // is replaced.
                    card.attributeValue[AttributeType.ATT_PHYSIC_DAMAGE] = (int)(((strAdd * 6f) + (agiAdd * 4f) + atkCoefficient) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_Atk]);
                    // Crit is a small ratio plus 0.5 plus the equipment crit percentage, scaled
                    // and truncated; with all stats 0, no equipment crit and a parameter of 1, it
                    // is (0 + 0.5) * 1, truncated to 0.
                    card.attributeValue[AttributeType.ATT_CIRT] = (int)(((strAdd * 1f + intAdd * 0.3f + agiAdd * 2f) / (1000 + 30 * _level + strAdd * 0.01f + intAdd * 0.003f + agiAdd * 0.02f) + 0.5f + critCoefficient * 100f) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_Crit]);
                    break;
                //Magical attack type target
                case (int)eCardType.CARD_TYPE_MAGIC:
                    card.attributeValue[AttributeType.ATT_PHYSIC_DAMAGE] = (int)(((intAdd * 6f) + (agiAdd * 4f) + atkCoefficient) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_Atk]);
                    card.attributeValue[AttributeType.ATT_CIRT] = (int)(((strAdd * 1f + intAdd * 0.3f + agiAdd * 2f) / (1000 + 30 * _level + strAdd * 0.01f + intAdd * 0.003f + agiAdd * 0.02f) + 0.5f + critCoefficient * 100f) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_Crit]);
                    break;
                //Physical damage of the target type of the agility
                case (int)eCardType.CARD_TYPE_MELEE:
                    card.attributeValue[AttributeType.ATT_PHYSIC_DAMAGE] = (int)(((agiAdd * 10f) + atkCoefficient) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_Atk]);
                    // Melee uses a smaller divisor base (500 + 20 per level against 1000 + 30), so
                    // the same stats give a larger crit ratio.
                    card.attributeValue[AttributeType.ATT_CIRT] = (int)(((strAdd * 1f + intAdd * 0.3f + agiAdd * 2f) / (500 + 20 * _level + strAdd * 0.01f + intAdd * 0.003f + agiAdd * 0.02f) + 0.5f + critCoefficient * 100f) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_Crit]);
                    break;
            }
            // These four stats and HP apply to every card type and also overwrite their slots
            // rather than add to them.
            card.attributeValue[AttributeType.ATT_PHYSIC_DEFEND] = (int)(((strAdd * 1.5f) + (agiAdd * 1.3f) + defCoefficient) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_Def]);
            card.attributeValue[AttributeType.ATT_MAGIC_DAMAGE] = (int)(((intAdd * 11f) + matkCoefficient) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_MAtk]);
            card.attributeValue[AttributeType.ATT_MAGIC_DEFEND] = (int)(((intAdd * 2.8f) + mdefCoefficient) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_MDef]);
            card.attributeValue[AttributeType.ATT_DODGE] = (int)(dodgeCoefficient * 100f);
            // For example, VIT 10, STR 4 and 100 equipment HP with a parameter of 1 gives 500 +
            // 100 + 100 = 700 max HP.
            card.maxHealth = (int)(((vitAdd * 50f) + (strAdd * 25f) + hpCoefficient) * MainGame.instance.battleParam[MainGame.BattleParamType.Param_HP]);
            card.cachedHealth = card.maxHealth;
            card.health = card.maxHealth;
            card.ap = 0;

            return card;
        }
    }
}
