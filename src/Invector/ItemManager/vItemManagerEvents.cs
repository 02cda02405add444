/*
 * Defines serializable data holders and typed UnityEvent subclasses for item and equipment
 * callbacks, so listeners can be wired up in the Unity inspector. EquipPoint groups a named slot
 * with its area, an EquipmentReference pairing a GameObject with a vItem, a handler, and an event
 * that takes a GameObject.
 */
namespace Invector.ItemManager
{
    using UnityEngine;
    using UnityEngine.Events;
    using Invector;

    [System.Serializable]
    public class EquipPoint
    {
        [SerializeField]
        public string equipPointName;
        /// <summary>
        /// Hidden from the inspector, so it is not set in the editor, though Unity still serializes
        /// it as a public field.
        /// </summary>
        [HideInInspector]
        public vEquipArea area;
        /// <summary>
        /// Created inline so a new EquipPoint never starts with this reference null.
        /// </summary>
        public EquipmentReference equipmentReference = new EquipmentReference();
        public vHandler handler = new vHandler();
        public OnInstantiateItemObjectEvent onInstantiateEquiment = new OnInstantiateItemObjectEvent();
    }
    /// <summary>
    /// Without [System.Serializable], Unity neither serializes nor shows this class inside
    /// EquipPoint.
    /// </summary>
    public class EquipmentReference
    {
        public GameObject equipedObject;
        public vItem item;
    }
    [System.Serializable]
    public class ApplyAttributeEvent
    {
        [SerializeField]
        public vItemAttributes attribute;
        [SerializeField]
        public OnApplyAttribute onApplyAttribute;
    }
    /// <summary>
    /// Each subclass fixes the argument types its listeners get; this one passes the area and the
    /// item together.
    /// </summary>
    [System.Serializable]
    public class OnChangeEquipmentEvent : UnityEvent<vEquipArea, vItem>
    {
    }
    [System.Serializable]
    public class OnInstantiateItemObjectEvent : UnityEvent<GameObject>
    {
    }
    [System.Serializable]
    public class OnHandleItemEvent : UnityEvent<vItem>
    {
    }
    [System.Serializable]
    public class OnChangeItemAmount : UnityEvent<vItem, int>
    {
    }
    [System.Serializable]
    public class OnCollectItems : UnityEvent<GameObject>
    {
    }
    [System.Serializable]
    public class OnApplyAttribute : UnityEvent<int>
    {
    }

    [System.Serializable]
    public class OnOpenCloseInventory : UnityEvent<bool>
    {
    }
}
