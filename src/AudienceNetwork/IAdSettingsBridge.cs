/*
 * Declares the ad settings operations: test devices, URL prefix, child-directed flag.
 */
namespace AudienceNetwork {
    internal interface IAdSettingsBridge {
        void addTestDevice(string deviceID);
        void setUrlPrefix(string urlPrefix);
        void setIsChildDirected(bool childDirected);
    }
}
