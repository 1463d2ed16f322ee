/*
 * Callback signature that receives a Unity Advertisements ShowResult value.
 */
using UnityEngine.Advertisements;

namespace Fog.Model.Ads
{
    public delegate void AdResultHandler(ShowResult result);
}
