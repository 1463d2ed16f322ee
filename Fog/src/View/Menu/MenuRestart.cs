/*
 * A confirmation dialog for restarting. Yes clears the player, starts the first episode and closes
 * the dialog; No or Escape only close it. MenuMain opens the dialog by activating Root, and it
 * holds back its own Escape handling while Root is active. Both components therefore sit on one
 * entity.
 */
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.Core.Update;
using UnityEngine;
using UnityEngine.Events;
using ALDERIX.Core.Element;
using UnityEngine.UI;
using Fog.Model.Stories;
using Fog.Model.Player;

namespace Fog.View.Menu
{
    public sealed class MenuRestart : Component<MenuRestartDescription>
    {
        public MenuRestart(IEntity entity, MenuRestartDescription description)
            : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Description.Yes.onClick.AddListener(OnYesButtonClick);
            Description.No.onClick.AddListener(OnNoButtonClick);
            
            Manager.Get<UpdateManager>().Update.Add(Update);
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Description.Yes.onClick.RemoveListener(OnYesButtonClick);
            Description.No.onClick.RemoveListener(OnNoButtonClick);
            
            Manager.Get<UpdateManager>().Update.Remove(Update);
        }

        private void Update()
        {
            // Root's active state acts as the dialog's open flag; Escape does nothing while the
            // dialog is closed.
            if (Description.Root.activeSelf)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    OnNoButtonClick();
                    
                    Fog.View.Sounds.SoundManager.PlaySound("button", false);
                }
            }
        }

        private void OnYesButtonClick()
        {
            // Runs the same sequence as MenuMain's Start button, then the dialog hides itself.
            Manager.Get<PlayerManager>().ClearPlayer();
            Manager.Get<StoryManager>().StartFirstEpisode();

            Description.Root.SetActive(false);
        }

        private void OnNoButtonClick()
        {
            Description.Root.SetActive(false);
        }
    }
}
