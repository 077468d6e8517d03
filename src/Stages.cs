/*
 * Plain data record, not a component, for a stage's name, status, type and high score. The
 * constructor fills every field through the setters, and the getters return the stored values.
 * Status and type are bare integers, and no meaning for them is set here.
 */
using UnityEngine;

public class Stages
{
    string stageName;
    int stageStatus;
    int stageType;
    int stageHighScore;

    public Stages(string stageName, int stageStatus, int stageType, int stageHighScore){
        this.setStageName(stageName);
        this.setStageStatus(stageStatus);
        this.setStageType(stageType);
        this.setStageHighScore(stageHighScore);
    }

    public void setStageName(string stageName){
        this.stageName = stageName;
    }
    public void setStageStatus(int stageStatus){
        this.stageStatus = stageStatus;
    }
    public void setStageType(int stageType){
        this.stageType = stageType;
    }
    public void setStageHighScore(int stageHighScore){
        this.stageHighScore = stageHighScore;
    }
    public string getStageName() {
        return stageName;
    }
    public int getStageStatus() {
        return stageStatus;
    }
    public int getStageType() {
        return stageType;
    }
    public int getStageHighScore() {
        return stageHighScore;
    }
}
