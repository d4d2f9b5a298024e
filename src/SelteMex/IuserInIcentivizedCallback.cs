/*
 * Declares a callback interface with one parameterless void method.
 */
namespace SelteMex {
    interface IuserInIcentivizedCallback {
        void incentivizeUsers();
    }
}
