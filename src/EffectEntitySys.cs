/*
 * Spawns particle effect prefabs from the particle resource path and places them in the world,
 * under the 3D camera, or under a target object or one of its bones. The static helpers only
 * create and place effects and do not track them. The instance BindEffect overloads attach effects
 * to the owning entity's target object, record them in m_listEffObj, and scale monster and NPC
 * effects by their configured scale. OnTimer prunes destroyed entries from that list, while entity
 * death and Destory destroy every remaining tracked effect. All creation goes through
 * CreateEffect, which returns null when effects are disabled or the prefab cannot be loaded, so
 * every caller has to handle null.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;

public class EffectEntitySys : BaseSystem
{
    /// <summary>
    /// Effects bound to this entity. The list is created in InitData, so BindEffect,
    /// UpdateEffectDead and ClearAllEffect depend on InitData having run first.
    /// </summary>
    private List<GameObject> m_listEffObj = null; 
	
    //=======================================
    public override bool InitData( System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        m_listEffObj = new List<GameObject>();
  
        return true;
    }
    public override void BackInit()
    {
      
    }

    public override void OnEntityDead()
    {
        ClearAllEffect();
    }

    public override void Destory()
    {
        base.Destory();
        ClearAllEffect();
    }

    public override void OnReConnection()
    {

    }

    public override void OnTimer()
    {
        UpdateEffectDead();
    }

    /// <summary>
    /// 创建特效
    /// </summary>
    public static GameObject CreateEffect(string strEffect)
    {
        // With effects switched off in settings, every Play and Bind method also returns null,
        // because they all create through this method.
        if (SettingSys.g_bEnableEffect == false)
        {
            return null;
        }

        GameObject xuanfengdao_pre = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_PARTICLE, strEffect);
        if(xuanfengdao_pre != null)
        {              
            // Returns a new instance each time; the loaded prefab itself is never placed in the
            // scene.
            return GameObject.Instantiate(xuanfengdao_pre) as GameObject;
        }
        else
        {
            LogManager.Log("没有" + strEffect + "的特效！");
        }
        return null;
    }

    /// <summary>
    /// 场景角色脚底的特效
    /// </summary>
    public static GameObject PlayTerrainEff(string strEffect, Vector3 vPos, float fAngelY)
    {
		if(string.IsNullOrEmpty(strEffect))
		{
			return null;
		}
		
        // The effect is not parented, so vPos is a world position and only the Y rotation is set,
        // which keeps the effect flat on the ground.
        GameObject objEff = CreateEffect(strEffect);
        if (objEff != null)
        {
			objEff.SetActive(true);
            objEff.transform.position = vPos;
            objEff.transform.localEulerAngles = new Vector3(0, fAngelY, 0);
            objEff.transform.localScale = Vector3.one;

            return objEff;
        }
        return null;
    }
    /// <summary>
    /// 相机特效
    /// </summary>
    public static GameObject PlayCameraEff(string strEffect)
    {
        if (Global.GetSingel() != null && Global.GetSingel().itfObj3DCramera != null && !string.IsNullOrEmpty(strEffect))
        {
            GameObject objEff = CreateEffect(strEffect);
            if (objEff != null)
            {
                // The effect is parented to the camera and its local transform is reset, then it
                // is offset to 0.3 below and 3.3 in front of the camera in camera-local units, so
                // it follows the view.
                objEff.transform.parent = Global.GetSingel().itfObj3DCramera.transform;
                Global.TransformLocalZero(objEff.transform,false);
                objEff.transform.localPosition = new Vector3(0,-0.3f, 3.3f);
                objEff.SetActive(true);
                return objEff;
            }
        }
        return null;
    }
    /// <summary>
    /// 销毁相机特效
    /// </summary>
    public static void DestoryCameraEff()
    {
        if (Global.GetSingel() != null && Global.GetSingel().itfObj3DCramera != null)
        {
            foreach (Transform var in Global.GetSingel().itfObj3DCramera.transform)
            {
                // Keeps only a child named "WeatherEffect". Every other camera child is destroyed,
                // not just the ones created by PlayCameraEff.
                if (var != null && var.gameObject != null && var.name.CompareTo("WeatherEffect") != 0)
                {
                    GameObject.Destroy(var.gameObject);
                }

            }
        }
    }
    /// <summary>
    /// 创建挂在物体上的特效
    /// </summary>
    public static GameObject PlayObjectEff(string strEffect, GameObject objTarget)
    {
        if (string.IsNullOrEmpty(strEffect) || objTarget == null)
        {
            return null;
        }
        // Parented to the target object itself rather than to a bone, with its local transform
        // reset so the effect sits at the target's origin.
        GameObject objEff = CreateEffect(strEffect);
        if (objEff != null)
        {
            objEff.SetActive(true);
            objEff.transform.parent = objTarget.transform;
            Global.TransformLocalZero(objEff.transform,true);

            return objEff;
        }
        return null;
    }

    public static GameObject PlayObjectBoneEff(string strEffect, string strBoneName, GameObject objTarget)
    {
        GameObject objEff = CreateEffect(strEffect);
        if (objEff != null)
        {
            objEff.SetActive(true);
            // Returns null when the bone name is not found under objTarget.
            Transform objBone = Global.GetTransformChild(objTarget, strBoneName);
            if (objBone != null)
            {
                objEff.transform.parent = objBone;
                Global.TransformLocalZero(objEff.transform,false);
                return objEff as GameObject;
            }
        }
        return null;
    }
	
	// 根据实体类型和大小比例，自动调整特效显示
	void AutoScale(ref GameObject objEff)
	{
		if(objEff == null)
		{
			return;
		}
		
		// Entity types other than monster and NPC keep a size of 1, so their effects are left
		// unchanged.
		float fSize = 1.0f;
		if(this.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
		{
			fSize = ((Monster)this.itfEntity).itfDataPropert.ToFloat(eMonsterDataPropert.Scale);
		} 
		else if(this.itfEntity.itfEntityType.Equals(eEntityType.E_ET_NPC))
		{
			fSize = ((NPC)this.itfEntity).itfDataPropert.ToFloat(eNpcDataPropert.Scale);
		}
		
		// Particles are only touched when the scale differs from 1. For example, with a scale of
		// 2, a start size of 0.5, a lifetime of 1 second and a speed of 3 become 1.0, 2 seconds
		// and 6.
		if(fSize != 1.0f)
		{
			ParticleSystem[] listParticle = objEff.GetComponentsInChildren<ParticleSystem>();
			if(listParticle != null)
			{
				for(int i = 0; i != listParticle.Length; i++)
				{
					listParticle[i].startSize *= fSize;
					listParticle[i].startLifetime *= fSize;
					listParticle[i].startSpeed *= fSize;
				}
			}
		}		
	}


    public GameObject BindEffect(string strEffect, string strBoneName)
    {
        GameObject objEff = CreateEffect(strEffect);
        if (objEff != null)
        {
            // The effect is recorded before the bone lookup. If the bone is missing, the method
            // returns null but the effect remains in the list and is destroyed later by
            // ClearAllEffect.
            m_listEffObj.Add(objEff);
            objEff.SetActive(true);
            GameObject objTarget = base.itfEntity.itfObjTarget as GameObject;
            Transform objBone = Global.GetTransformChild(objTarget, strBoneName);
            if (objBone != null)
            {
                objEff.transform.parent = objBone;
                Global.TransformLocalZero(objEff.transform,false);
				//升级特效，屏蔽自动放缩
				if(strEffect.CompareTo("EF_LevelUP") != 0)
				{
					AutoScale(ref objEff);
				}
                return objEff;
            }
        }
        return null;
    }
    public GameObject BindEffect(string strEffect)
    {
        GameObject objEff = CreateEffect(strEffect);
        if (objEff != null)
        {
            m_listEffObj.Add(objEff);
            objEff.SetActive(true);
            // This overload parents the effect to the entity's target object itself instead of
            // searching for a bone.
            objEff.transform.parent = base.itfEntity.itfObjTarget.transform;
            Global.TransformLocalZero(objEff.transform,false);
			//升级特效，屏蔽自动放缩
			if(strEffect.CompareTo("EF_LevelUP") != 0)
			{
				AutoScale(ref objEff);
			}
            return objEff;
        }
        return null;
    }

    public void UpdateEffectDead()
    {
        if (m_listEffObj.Count > 0)
        {
            int i = 0;
            // The index only advances past live entries. A removal shifts the next element into
            // slot i, so it is checked next. For example, [a, null, null, b] removes both nulls at
            // index 1, then checks b, and stops with the list as [a, b]. Destroyed Unity objects
            // compare equal to null here.
            while (i != m_listEffObj.Count)
            {
                if (m_listEffObj[i] == null)
                {
                    m_listEffObj.Remove(m_listEffObj[i]);
                }
                else
                {
                    i++;
                }
            }
        }
    }

    public void ClearAllEffect()
    {
        // Index 0 is removed on every pass whether or not its object still exists, so the loop
        // always ends with an empty list.
        while(m_listEffObj.Count > 0)
        {
            if (m_listEffObj[0] != null)
            {
                Object.Destroy(m_listEffObj[0]);
            }
            m_listEffObj.Remove(m_listEffObj[0]);            
        }
    }
}
