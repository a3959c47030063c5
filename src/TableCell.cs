/*
 * Base component for a table row. InitCell records the owning TableViewController and then calls
 * AddListener, and OnDestroy calls RemoveListener, so subclasses subscribe in one hook and
 * unsubscribe in the other. The remaining virtual hooks do nothing until overridden.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alritix.AOM
{
    public class TableCell : MonoBehaviour 
    {
        public TableViewController parentTableView;

        public GameObject itemCell;
        public Text itemName;
        public Text itemDesc;

        public Image itemIcon;

        public Button activeButton;
        public Text activeButtonText;
        public TutorialReceiver tutorialReceiver;

        public virtual void InitCell(TableViewController tableView) 
        {
            // Assigned before AddListener so an override can already use parentTableView.
            this.parentTableView = tableView;
            AddListener();
        }
        
        protected virtual void AddListener()
        {
            
        }

        protected virtual void RemoveListener()
        {
            
        }

        protected virtual void UpdateItemDesc()
        {
        }

        protected virtual void UpdateItemPrice()
        {
        }

        protected virtual void UpdateActiveButtonState()
        {
        }

        void OnDestroy()
        {
            RemoveListener();
        }
    }
}
