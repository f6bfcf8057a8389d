/*
 * Once started, this skill waits for its texture to load, starts a cut-in on one update, and on
 * the next update deactivates. For type "bomb" it then calls AddTurn(num) on the "fire_bomb" and
 * "bomb" enemy attacks, and it returns DIRECT.
 */
using UnityEngine;

public class SkillAddTurn : Skill {
    /// <summary>
    /// b_Active gates all of Update, and b_Ready separates the cut-in step from the effect step.
    /// </summary>
    bool b_Active   = false;
    bool b_Ready    = false;

    string type;
    int num;

    public SkillAddTurn(int skillID, int imageID, int elementID, string type, int num){
        Id          = skillID;
        ElementID   = elementID;

        createCutin( skillID, imageID, elementID );

        this.num = num;
        this.type = type;
    }   // Skill()

    ~SkillAddTurn(){
    }   // ~Skill()

    public override void StartSkill(){
        b_Active = true;
        b_Ready = false;
    }   // StartSkill()

    public override Skill.RESULT Update(){
        if (!b_Active) {
            return Skill.RESULT.IDLE;
        }

        // テクスチャのロードが完了した
        if (!IsLoadTexture) {
            return Skill.RESULT.IDLE;
        }

        // The first ready update only starts the cut-in and returns IDLE, so the effect is applied
        // once, on a later update.
        if (!b_Ready) {
            b_Ready = true;
            startCutin();
        } else {

            b_Active = false;

            // Any other type applies nothing but still returns DIRECT.
            if( type == "bomb" )
            {
                EnemyAttack atk = SingletonMonoBehaviour<GameSystem>.Instance.enemy_atk_manager.GetEnemyAttack("fire_bomb" );
                atk.AddTurn( num );

                EnemyAttack atk2 = SingletonMonoBehaviour<GameSystem>.Instance.enemy_atk_manager.GetEnemyAttack("bomb" );
                atk2.AddTurn( num );
            }
            return Skill.RESULT.DIRECT;
        }
        return Skill.RESULT.IDLE;
    }   // Update()
}
