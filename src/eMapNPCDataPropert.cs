/*
 * Numbers 33 map NPC data entries as bytes, from Index at 0 to CameraAngle at 32.
 */
using System;
public enum eMapNPCDataPropert : byte
{
    Index,
    SceneID,
    Name,
    NewName,
    NPCType,
    ModelID,
    IconID,
    NPCSpawn,
    TakID,
    RandTalkSound,
    FunctionNum,
    /// <summary>
    /// Five function groups of four entries each follow FunctionNum, and group k starts at 11 + 4 ×
    /// (k − 1), so FunctionThree is 19 and OpenClassFive is 30.
    /// </summary>
    FunctionOne,
    FunctionOneName,
    FunctionOneSprite,
    OpenClassOne,
    FunctionTwo,
    FunctionTwoName,
    FunctionTwoSprite,
    OpenClassTwo,
    FunctionThree,
    FunctionThreeName,
    FunctionThreeSprite,
    OpenClassThree,
    FunctionFour,
    FunctionFourName,
    FunctionFourSprite,
    OpenClassFour,
    FunctionFive,
    FunctionFiveName,
    FunctionFiveSprite,
    OpenClassFive,
    CameraPos,
    CameraAngle,
}
