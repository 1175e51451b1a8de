using System;

namespace GameServer
{
    /// <summary>
    /// A player's side of the guild furnace: the pieces being made, and the expedition energy that
    /// making and breaking down cost, which comes back a point every GameEnum.EnergyGenerateTime
    /// seconds up to GameEnum.MaxRecoverEnergy (a new player's is full).
    /// </summary>
    public partial class Player
    {
        public readonly MapSFurnanceEquipInfo FurnaceEquips = new MapSFurnanceEquipInfo();
        /// <summary>Unix time the expedition energy was last counted up to.</summary>
        private long m_ExpeditionEnergyTime;

        /// <summary>Adds the expedition energy that came back since the last look. Call it before spending it.</summary>
        public void UpdateExpeditionEnergy(DateTime now)
        {
            long time = Clock.Unix(now);
            long points = (time - m_ExpeditionEnergyTime) / GameEnum.EnergyGenerateTime;
            ExpeditionEnergy = (int)Math.Min(GameEnum.MaxRecoverEnergy, ExpeditionEnergy + points);
            m_ExpeditionEnergyTime = ExpeditionEnergy >= GameEnum.MaxRecoverEnergy ? time : m_ExpeditionEnergyTime + points * GameEnum.EnergyGenerateTime;
        }
    }
}
