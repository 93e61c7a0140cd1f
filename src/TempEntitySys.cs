/*
 * A system with no behaviour of its own. InitData only forwards to the base system and returns
 * true, and every lifecycle, timer and map-change hook is overridden empty.
 */
using System;
using AnyPlay;
using GameMsg;
using GameDef;

public class TempEntitySys : BaseSystem
{
    public TempEntitySys()
    {

    }

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        return true;
    }

    public override void BackInit()
    {
    }

    public override void OnEntityDead()
    {
    }

    public override void Destory()
    {
    }

    public override void OnReConnection()
    {
    }

    public override void PerOnTimer()
    {
    }

    public override void OnTimer()
    {
    }

    public override void BackOnTimer()
    {
    }

    public override void PerChangeMap()
    {
    }

    public override void BackChangeMap()
    {
    }
}
