/*
 * Switches an info panel between two states. The bottom button moves the group to its "info" state
 * and hides itself. The back button, or Escape while Root is active, returns the group to "main"
 * and shows the bottom button again. Listeners and the update hook are added in OnInitialize and
 * removed in OnUninitialize, so those two calls must come in pairs.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ALDERIX.Core.Update;
using ALDERIX.State.GameObjects;

namespace Fog.View.Menu
{
    public sealed class MenuInfo : Component<MenuInfoDescription>
    {
        public MenuInfo(IEntity entity, MenuInfoDescription description)
            : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Description.Back.onClick.AddListener(OnBackButtonClick);
            Description.BottomButton.onClick.AddListener(OnBottomButtonClick);
            
            Manager.Get<UpdateManager>().Update.Add(Update);
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Description.Back.onClick.RemoveListener(OnBackButtonClick);
            Description.BottomButton.onClick.RemoveListener(OnBottomButtonClick);

            Manager.Get<UpdateManager>().Update.Remove(Update);
        }

        private void Update()
        {
            // Escape counts only while Root is active. GetKeyDown is true only in the frame of the
            // press, so one press goes back once and plays the "button" sound once.
            if (Description.Root.activeSelf)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    OnBackButtonClick();
                    
                    Fog.View.Sounds.SoundManager.PlaySound("button", false);
                }
            }
        }

        private void OnBackButtonClick()
        {
            Description.Group.SetState("main");
            Description.BottomButton.gameObject.SetActive(true);
        }

        private void OnBottomButtonClick()
        {
            Description.Group.SetState("info");
            Description.BottomButton.gameObject.SetActive(false);
        }
    }
}
