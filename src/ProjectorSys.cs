using System.Collections.Generic;
using AnyPlay;
using UnityEngine;

/// <summary>
/// Gives entities a projector (shadow) object, a child on the "Projector" layer that the 3D camera
/// leaves out; blob projectors are the simple ones other entities get, the main player's is plain.
/// </summary>
public class ProjectorSys : BaseSystem
{
    private Dictionary<Entity, GameObject> m_dicProjector = new Dictionary<Entity, GameObject>();
    private Dictionary<string, Entity> m_dicGuidEntity = new Dictionary<string, Entity>();

    private GameObject m_objSelectRole = null;
    private GameObject m_objSelectPath = null;

    /// <summary>
    /// Puts the selection projector under the entity the main player locked; none hides it.
    /// </summary>
    public void SelectRole(Entity entity)
    {
        if (m_objSelectRole == null)
        {
            m_objSelectRole = new GameObject("SelectRoleProjector");
            m_objSelectRole.layer = LayerMask.NameToLayer("Projector");
        }
        if (entity == null || entity.itfObjTarget == null)
        {
            m_objSelectRole.SetActive(false);
            return;
        }
        m_objSelectRole.transform.parent = entity.itfObjTarget.transform;
        m_objSelectRole.transform.localPosition = Vector3.zero;
        m_objSelectRole.SetActive(true);
    }

    /// <summary>
    /// Shows the path projector at the ground point the player touched.
    /// </summary>
    public void SelectPath(Vector3 vPos)
    {
        if (m_objSelectPath == null)
        {
            m_objSelectPath = new GameObject("SelectPathProjector");
            m_objSelectPath.layer = LayerMask.NameToLayer("Projector");
        }
        m_objSelectPath.transform.position = vPos;
        m_objSelectPath.SetActive(true);
    }

    public void AddProjector(Entity entity, bool bActive, bool bBlob)
    {
        if (entity == null || entity.itfObjTarget == null)
            return;
        DestroyProject(entity, true);
        GameObject objProj = new GameObject(bBlob ? "BlobProjector" : "Projector");
        objProj.layer = LayerMask.NameToLayer("Projector");
        objProj.transform.parent = entity.itfObjTarget.transform;
        objProj.transform.localPosition = Vector3.zero;
        objProj.SetActive(bActive);
        m_dicProjector[entity] = objProj;
    }

    public void DestroyProject(Entity entity, bool bImmediately)
    {
        GameObject objProj = null;
        if (entity == null || !m_dicProjector.TryGetValue(entity, out objProj))
            return;
        m_dicProjector.Remove(entity);
        if (objProj == null)
            return;
        if (bImmediately)
            Object.DestroyImmediate(objProj);
        else
            Object.Destroy(objProj);
    }

    /// <summary>
    /// The entity now carrying strGuid gets a fresh blob projector; the one of an earlier entity
    /// with that guid goes.
    /// </summary>
    public void ResetProj(string strGuid, Entity entity)
    {
        Entity oldEntity = null;
        if (m_dicGuidEntity.TryGetValue(strGuid, out oldEntity))
        {
            DestroyProject(oldEntity, false);
        }
        m_dicGuidEntity[strGuid] = entity;
        AddProjector(entity, true, true);
    }
}
