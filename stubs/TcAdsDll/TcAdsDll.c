/*
 * Stand-in for TcAdsDll, the ADS library of TwinCAT 3, which can't be had on this machine.
 * It is this machine's TwinCAT: a license server (ADS port 30) and a system service
 * (ADS port 10000) that answer the calls of Tc3LicReqGenLite, nothing more.
 *
 * Its identity comes from the environment:
 *   TC_SYSTEMID        System ID (a GUID); unset: the license server answers an ADS error
 *   TC_PLATFORMID      platform level
 *   TC_VOLUMESYSTEMID  Volume System ID (a GUID), optional
 *   TC_VOLUMENO        volume number, optional (no volume when unset)
 * A restart request (ADS state RESET) puts the system in RUN after a short while.
 * Its license server never holds a license valid: it can't check the signature of a
 * response file.
 *
 * Build: cc -shared -fPIC -o libTcAdsDll.so TcAdsDll.c
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#pragma pack(push, 1)
typedef struct
{
    uint8_t b[6];
} AmsNetId;

typedef struct
{
    AmsNetId netId;
    uint16_t port;
} AmsAddr;
#pragma pack(pop)

/* ADS ports, index groups and states as the program names them (SystemInfo, Tc3LicenseManager) */
#define AMSPORT_LICENSESERVER       30
#define AMSPORT_SYSTEMSERVICE       10000
#define ADSIGRP_LICENSE_SYSTEMDATA  0x01010004
#define ADSIOFFS_SYSTEMID           1
#define ADSIOFFS_PLATFORMID         2
#define ADSIOFFS_VOLUMENO           3
#define ADSIOFFS_VOLUMESYSTEMID     4
#define ADSIGRP_LICENSE_STATE       0x01010005
#define LICENSESTATE_NOTVALID       0
#define ADSSTATE_RESET              2
#define ADSSTATE_START              4
#define ADSSTATE_RUN                5

/* ADS error codes */
#define ADSERR_NOERR                0x000
#define ADSERR_TARGETPORT_NOTFOUND  0x006
#define ADSERR_DEVICE_SRVNOTSUPP    0x701
#define ADSERR_DEVICE_INVALIDGRP    0x702
#define ADSERR_DEVICE_INVALIDOFFSET 0x703
#define ADSERR_DEVICE_INVALIDSIZE   0x705
#define ADSERR_DEVICE_INVALIDDATA   0x706
#define ADSERR_DEVICE_NOTREADY      0x707
#define ADSERR_CLIENT_PORTNOTOPEN   0x748

/* time from a restart request to run mode */
#define RESTART_MS                  500

static int openPorts;
static struct timespec restartTime;
static int restarting;

static int32_t ParseGuid(const char *text, uint8_t *guid)
{
    unsigned int d1, d2, d3, d4[8];

    if (text == NULL || sscanf(text[0] == '{' ? text + 1 : text, "%8x-%4x-%4x-%2x%2x-%2x%2x%2x%2x%2x%2x",
                               &d1, &d2, &d3, &d4[0], &d4[1], &d4[2], &d4[3], &d4[4], &d4[5], &d4[6], &d4[7]) != 11)
    {
        return ADSERR_DEVICE_NOTREADY;
    }

    /* memory layout of a Windows GUID: first three fields little endian */
    for (int i = 0; i < 4; i++) guid[i] = (uint8_t)(d1 >> (8 * i));
    for (int i = 0; i < 2; i++) guid[4 + i] = (uint8_t)(d2 >> (8 * i));
    for (int i = 0; i < 2; i++) guid[6 + i] = (uint8_t)(d3 >> (8 * i));
    for (int i = 0; i < 8; i++) guid[8 + i] = (uint8_t)d4[i];
    return ADSERR_NOERR;
}

static uint16_t SystemState(void)
{
    struct timespec now;
    long elapsedMs;

    if (!restarting)
    {
        return ADSSTATE_RUN;
    }

    clock_gettime(CLOCK_MONOTONIC, &now);
    elapsedMs = (now.tv_sec - restartTime.tv_sec) * 1000 + (now.tv_nsec - restartTime.tv_nsec) / 1000000;
    if (elapsedMs < RESTART_MS)
    {
        return ADSSTATE_START;
    }

    restarting = 0;
    return ADSSTATE_RUN;
}

/* the license server answers on its own port, and only with an identity */
static int32_t LicenseServer(const AmsAddr *addr)
{
    if (openPorts == 0)
    {
        return ADSERR_CLIENT_PORTNOTOPEN;
    }
    if (addr->port != AMSPORT_LICENSESERVER)
    {
        return addr->port == AMSPORT_SYSTEMSERVICE ? ADSERR_DEVICE_SRVNOTSUPP : ADSERR_TARGETPORT_NOTFOUND;
    }
    if (getenv("TC_SYSTEMID") == NULL)
    {
        return ADSERR_DEVICE_NOTREADY;
    }
    return ADSERR_NOERR;
}

int32_t AdsGetDllVersion(void)
{
    return 0x0001; /* version 1, revision 0, build 0 */
}

int32_t AdsPortOpen(void)
{
    openPorts++;
    return 32900 + openPorts;
}

int32_t AdsPortClose(void)
{
    if (openPorts == 0)
    {
        return ADSERR_CLIENT_PORTNOTOPEN;
    }
    openPorts--;
    return ADSERR_NOERR;
}

int32_t AdsGetLocalAddress(AmsAddr *addr)
{
    static const AmsNetId local = { { 127, 0, 0, 1, 1, 1 } };

    if (openPorts == 0)
    {
        return ADSERR_CLIENT_PORTNOTOPEN;
    }
    addr->netId = local;
    addr->port = (uint16_t)(32900 + openPorts);
    return ADSERR_NOERR;
}

int32_t AdsSyncReadReq(AmsAddr *addr, uint32_t indexGroup, uint32_t indexOffset, uint32_t length, void *data)
{
    uint8_t guid[16];
    const char *value;
    int32_t err = LicenseServer(addr);

    if (err != ADSERR_NOERR)
    {
        return err;
    }
    if (indexGroup != ADSIGRP_LICENSE_SYSTEMDATA)
    {
        return ADSERR_DEVICE_INVALIDGRP;
    }

    switch (indexOffset)
    {
        case ADSIOFFS_SYSTEMID:
        case ADSIOFFS_VOLUMESYSTEMID:
            if (length < 16)
            {
                return ADSERR_DEVICE_INVALIDSIZE;
            }
            value = getenv(indexOffset == ADSIOFFS_SYSTEMID ? "TC_SYSTEMID" : "TC_VOLUMESYSTEMID");
            if (value == NULL && indexOffset == ADSIOFFS_VOLUMESYSTEMID)
            {
                memset(data, 0, 16);
                return ADSERR_NOERR;
            }
            err = ParseGuid(value, guid);
            if (err == ADSERR_NOERR)
            {
                memcpy(data, guid, 16);
            }
            return err;

        case ADSIOFFS_PLATFORMID:
        {
            uint16_t level;

            if (length < 2)
            {
                return ADSERR_DEVICE_INVALIDSIZE;
            }
            value = getenv("TC_PLATFORMID");
            if (value == NULL)
            {
                return ADSERR_DEVICE_NOTREADY;
            }
            level = (uint16_t)atoi(value);
            memcpy(data, &level, 2);
            return ADSERR_NOERR;
        }

        case ADSIOFFS_VOLUMENO:
        {
            int32_t volumeNo;

            if (length < 4)
            {
                return ADSERR_DEVICE_INVALIDSIZE;
            }
            value = getenv("TC_VOLUMENO");
            volumeNo = value != NULL ? atoi(value) : 0;
            memcpy(data, &volumeNo, 4);
            return ADSERR_NOERR;
        }

        default:
            return ADSERR_DEVICE_INVALIDOFFSET;
    }
}

int32_t AdsSyncReadWriteReq(AmsAddr *addr, uint32_t indexGroup, uint32_t indexOffset, uint32_t readLength, void *readData,
                            uint32_t writeLength, void *writeData)
{
    uint32_t state = LICENSESTATE_NOTVALID;
    int32_t err = LicenseServer(addr);

    (void)indexOffset;
    (void)writeData;

    if (err != ADSERR_NOERR)
    {
        return err;
    }
    if (indexGroup != ADSIGRP_LICENSE_STATE)
    {
        return ADSERR_DEVICE_INVALIDGRP;
    }
    if (writeLength != 16 || readLength < 4)
    {
        return ADSERR_DEVICE_INVALIDSIZE;
    }

    /* the signature of a response file can't be checked here: no license is valid */
    memcpy(readData, &state, 4);
    return ADSERR_NOERR;
}

int32_t AdsSyncWriteControlReq(AmsAddr *addr, uint16_t adsState, uint16_t deviceState, uint32_t length, void *data)
{
    (void)deviceState;
    (void)length;
    (void)data;

    if (openPorts == 0)
    {
        return ADSERR_CLIENT_PORTNOTOPEN;
    }
    if (addr->port != AMSPORT_SYSTEMSERVICE)
    {
        return addr->port == AMSPORT_LICENSESERVER ? ADSERR_DEVICE_SRVNOTSUPP : ADSERR_TARGETPORT_NOTFOUND;
    }
    if (adsState != ADSSTATE_RESET)
    {
        return ADSERR_DEVICE_INVALIDDATA;
    }

    clock_gettime(CLOCK_MONOTONIC, &restartTime);
    restarting = 1;
    return ADSERR_NOERR;
}

int32_t AdsSyncReadStateReq(AmsAddr *addr, uint16_t *adsState, uint16_t *deviceState)
{
    if (openPorts == 0)
    {
        return ADSERR_CLIENT_PORTNOTOPEN;
    }
    if (addr->port != AMSPORT_SYSTEMSERVICE && addr->port != AMSPORT_LICENSESERVER)
    {
        return ADSERR_TARGETPORT_NOTFOUND;
    }

    *adsState = SystemState();
    *deviceState = 0;
    return ADSERR_NOERR;
}
