/*
 * Serializable data holders that pair EffectManager references with a name, one of them also
 * carrying a position offset.
 */
using UnityEngine;
using System;

/// <summary>
/// Effectのまとめを管理します
/// </summary>
[Serializable]
public class BasicEffectData {
    public EffectManager m_effect_random;
    public EffectManager m_effect_sync;
    public string        m_name;
}

[Serializable]
public class SceneEffectData {
    public EffectManager m_effect_sync;
    public string        m_name;
    public Vector3       m_position_offset;
}
