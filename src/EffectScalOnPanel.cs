/*
 * Scales the particle systems beneath this object by the ratio of its local x scale to a reference
 * size. At Start, or whenever AutoScal is called, it recurses depth-first through all descendants.
 */
using UnityEngine;

/// <summary>
/// 新手引导按钮挂点处 指向性特效缩放
/// </summary>
public class EffectScalOnPanel : MonoBehaviour
{
    #region 成员变量
    public float fBaseModleScal = 350;//逻辑定点参考尺寸
    private float fScale = 1f;
    #endregion

    #region 函数
    // Use this for initialization
    void Start()
    {
        AutoScal();
    }

    public void AutoScal()
    {
        // A local x scale of 700 against the 350 reference gives 2, which doubles each particle's
        // start size, lifetime and speed.
        fScale = transform.localScale.x/fBaseModleScal;
        ScalEffect(gameObject);
    }

    private void ScalEffect(GameObject objTransform)
    {
        if (objTransform == null)
        {
            return;
        }

        foreach (Transform ctrl in objTransform.transform)
        {
            ParticleSystem[] ary = ctrl.GetComponents<ParticleSystem>();

            if (ary != null)
            {
                for (int i = 0; i != ary.Length; i++)
                {
                    // The name suffix marks a system as already scaled, so repeated calls do not
                    // scale it again.
                    if (ary[i].name.IndexOf("-HadScale") == -1)
                    {
                        ary[i].startSize *= fScale;
                        ary[i].startLifetime *= fScale;
                        ary[i].startSpeed *= fScale;
                        ary[i].name += "-HadScale";
                    }
                }
            }
            ScalEffect(ctrl.gameObject);
        }
    }
    #endregion
}
