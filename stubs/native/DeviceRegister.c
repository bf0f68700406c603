/*
 * 代替: デバイス通知の登録ライブラリ DeviceRegister.dll。
 * このマシンにはデバイス挿抜の通知が無いので、登録しても何も届かない。
 */
#include <stddef.h>

void *RegisterDeviceInterfaceToHwnd(void *hwnd, void **deviceNotify)
{
    (void)hwnd;
    *deviceNotify = NULL;
    return NULL;
}

void UnRegisterHwndFromDeviceInterface(void *deviceNotify)
{
    (void)deviceNotify;
}
