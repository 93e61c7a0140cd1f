using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DungeonTests
    {
        static string Fields(object o)
        {
            if (o == null) return "";
            string r = "";
            for (System.Type t = o.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
                    r += f.Name + "=" + f.GetValue(o) + " ";
            return r + " t=" + Time.time;
        }

        static string Dump()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            Player p = Global.GetSingel().itfMianPlayer;
            PlayerAISys pai = p.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
            sb.Append("player " + p.itfObjTarget.transform.position + " hp=" + p.itfDynPropert.ToInt(ePlayerDynPropert.HP) + " ai=" + (pai.itfAIState == null ? "null" : pai.itfAIState.GetType().Name) + " en=" + pai.itfEnable + " auto=" + pai.itfAuto + " lock=" + pai.m_szLockGUID + " hit=" + EntityManager.GetEntityDynPptVal(p, "HitRate") + " pa=" + EntityManager.GetEntityDynPptVal(p, "PhysicalAttacks") + " pd=" + EntityManager.GetEntityDynPptVal(p, "PhysicalDefense") + " ev=" + EntityManager.GetEntityDynPptVal(p, "Evade") + " grp=" + p.itfAttackGroupId + " inlist=" + EntityManager.GetSingel().GetListData(eEntityType.E_ET_PLAYER).Contains(p) + " act=" + p.itfObjTarget.activeInHierarchy + " can=" + (AISystem<Player>.m_lstCanAttacked == null ? -1 : AISystem<Player>.m_lstCanAttacked.Count) + " being=" + (AISystem<Player>.m_lstBeingAttacked == null ? -1 : AISystem<Player>.m_lstBeingAttacked.Count) + "\n");
            System.Collections.Generic.List<AnyPlay.Entity> ms = EntityManager.GetSingel().GetListData(eEntityType.E_ET_MONSTER);
            if (ms != null) foreach (AnyPlay.Entity e in ms)
            {
                MonsterAISys ai = e.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI) as MonsterAISys;
                sb.Append("  " + e.itfObjTarget.name + " act=" + e.itfObjTarget.activeSelf + " pos=" + e.itfObjTarget.transform.position + " hp=" + ((Monster)e).itfDynPropert.ToInt(eMonsterDynPropert.HP) + " dead=" + e.itfDead + " hit=" + EntityManager.GetEntityDynPptVal(e, "HitRate") + " pa=" + EntityManager.GetEntityDynPptVal(e, "PhysicalAttacks") + " ev=" + EntityManager.GetEntityDynPptVal(e, "Evade") + " imm=" + EntityManager.GetEntityDynPptVal(e, "PhysicalImmunity") + " ai=" + (ai == null ? "-" : (ai.itfAIState == null ? "null" : ai.itfAIState.GetType().Name) + " sp=" + ai.m_bSpawned + " en=" + ai.itfEnable + " " + Fields(ai.itfAIState)) + "\n");
            }
            return sb.ToString();
        }

        [Fact]
        public void Explore()
        {
            StreamWriter log = new StreamWriter("/tmp/dungeon/explore.log") { AutoFlush = true };
            EngineHost.LogWriter = log;
            GameClient.LoginToCity();
            GameClient.Do("click MainPanel OnBattleBtnClick");
            GameClient.WaitFor(() => false, 1);
            File.WriteAllText("/tmp/dungeon/chapter.txt", GameClient.Do("show"));
            log.WriteLine("CLICK " + GameClient.Do("click SelectChapterPanel OnBattleBtnClick"));
            GameClient.WaitFor(() => false, 4);
            File.WriteAllText("/tmp/dungeon/battle.txt", GameClient.Do("show"));
            log.WriteLine("AUTO " + GameClient.Do("click BattlePanel AutoFight"));
            for (int i = 0; i < 10; ++i) { GameClient.WaitFor(() => false, 2); log.WriteLine("DUMP " + Dump()); }
            File.WriteAllText("/tmp/dungeon/battle2.txt", GameClient.Do("show"));
        }
    }
}
